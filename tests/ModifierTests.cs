using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The province modifiers (SturmModificator's flags, set by the map before the battle) as the
/// battle (scene 1) reads them.
/// </summary>
public class ModifierTests : EngineTest
{
    /// <summary>Empties the board's cells of figures (a test's clean board).</summary>
    static void ClearBoard(BattleScene s)
    {
        for (int x = 0; x < 8; x++)
            for (int z = 0; z < s.spawner.FIELD_LENGTH; z++)
                if (s.board[x, z] is EnemyFigure f && f)
                {
                    Object.Destroy(f.gameObject);
                    s.spawner[x, z] = 0;
                }
    }

    /// <summary>A Sturm (level 0) with the map's modifier set, started and past its first frame.</summary>
    static BattleScene Sturm(System.Action modifier, int? seed = null)
    {
        KeptObjects.Build();
        modifier();
        if (seed is int value) Random.InitState(value);
        BattleScene s = BattleScene.Start(level: 0, enemyLevel: 2, ease: true);
        s.Play(0.1f);
        return s;
    }

    static void Roll(int min, int max, int want) => BattleScene.Seed(() => Random.Range(min, max) == want);

    /// <summary>Obstacles: traps give way to obstacles; the floor button fires the bolt wheels, barrels blow up near the hero or when shot, mills turn.</summary>
    [Fact]
    public void J29_Obstacles()
    {
        BattleScene s = Sturm(() => SturmModificator.OBSTACLES = true);
        s.player.FIGURE = Figure.Rook;
        ClearBoard(s);
        s.Play(3f);
        TrapSpawnerAssistant obstacles = s.trapAssistants[2];
        TrapBoltSpamer bolts = obstacles.GetComponent<TrapBoltSpamer>();
        // The roll picks the kind: 8-10 the button, and wheels once a button lies on the field;
        // 4-5 and 6-7 the two barrels, 2-3 a mill.
        Roll(0, 11, 8); obstacles.TrapOrOBstacle(0, 1);
        Roll(0, 11, 9); obstacles.TrapOrOBstacle(1, 5);
        Roll(0, 11, 4); obstacles.TrapOrOBstacle(2, 3);
        Roll(0, 11, 6); obstacles.TrapOrOBstacle(4, 5);
        Roll(0, 11, 2); obstacles.TrapOrOBstacle(6, 0);
        EnemyFigure wheel = s.board[5, 1], nearBarrel = s.board[3, 2], shotBarrel = s.board[5, 4];
        Assert.Equal(1, bolts.WHEEL_CONTER);
        Assert.Equal(Figure.Barricade, wheel.FIGURE);
        Assert.IsType<Barrel_Obstacle>(nearBarrel);
        Assert.IsType<Barrel_Obstacle>(shotBarrel);
        MillRotation mill = s.deck.GetComponentInChildren<MillRotation>();
        Assert.Equal(1, obstacles.Get<int>("activeTrapCounter"));
        GameObject pawnByBarrel = s.spawner.SimpleEnemySpawn(4, 2, Figure.Pawn).gameObject;
        GameObject pawnByShotBarrel = s.spawner.SimpleEnemySpawn(6, 5, Figure.Pawn).gameObject;
        GameObject knightInLine = s.spawner.SimpleEnemySpawn(5, 8, Figure.Knight).gameObject;
        Quaternion millAt = mill.transform.localRotation;

        // The hero steps on the button: after his move the wheels fire their bolts up the column.
        Host.Send(s.spawner.CAGES[1, 0].gameObject, "OnMouseDown");
        HashSet<TrapBolt> shot = new HashSet<TrapBolt>();
        for (int i = 0; i < 100; i++)
        {
            s.Play(0.02f);
            shot.UnionWith(bolts.transform.parent.GetComponentsInChildren<TrapBolt>().Where(b => b.Get<bool>("flying")));
        }
        Assert.True(s.spawner.HERO_ON_BUTTON);
        PowerUpButton button = s.deck.GetComponentInChildren<PowerUpButton>();
        Assert.Same(button.Get<Material[]>("materials")[1], button.Get<MeshRenderer>("subsidaryMesh").material);
        Assert.Equal(8, shot.Count);
        // The shot barrel blew up its neighbours; bolts flew on to the knight.
        Assert.True(shotBarrel == null && pawnByShotBarrel == null && knightInLine == null);
        Assert.True(wheel);
        // The near barrel armed at the enemy's turn (the hero within 3.5), and blows at the next.
        s.Play(0.5f);
        Assert.True(nearBarrel.Get<GameObject>("smoke").activeSelf);
        Host.Send(s.spawner.CAGES[2, 0].gameObject, "OnMouseDown");
        s.Play(1f);
        Assert.Same(button.Get<Material[]>("materials")[0], button.Get<MeshRenderer>("subsidaryMesh").material);
        Assert.True(nearBarrel == null && pawnByBarrel == null);
        Assert.Equal(80 - 10, s.hunter.ENERGY);
        Assert.NotEqual(millAt, mill.transform.localRotation);
        // Six seconds after the shot the wheel is loaded again from the pool of 80.
        s.Play(3f);
        Assert.True(wheel.GetComponent<BoltWheelTrap>().Get<bool>("ready"));
        Assert.Equal(80 - 8, bolts.Get<List<TrapBolt>>("sleepingBolts").Count);
    }

    static EnemyFigure Spawn(BattleScene s, int x, int z, Figure figure) => s.spawner.SimpleEnemySpawn(x, z, figure).GetComponent<EnemyFigure>();

    /// <summary>Psycho: every figure is awake from the start, and after an enemy turn without attacks each one makes its own move.</summary>
    [Fact]
    public void J29_Psycho()
    {
        BattleScene s = Sturm(() => SturmModificator.PSYCHO = true, 29);
        s.player.FIGURE = Figure.Rook;
        ClearBoard(s);
        EnemyFigure pawn = Spawn(s, 5, 5, Figure.Pawn), rook = Spawn(s, 3, 6, Figure.Rook), blocker = Spawn(s, 2, 6, Figure.Barricade);
        EnemyFigure knight = Spawn(s, 4, 12, Figure.Knight);
        Assert.False(knight.Get<GameObject>("zObj").activeSelf);
        s.Play(2.5f);

        // A sideways hop: the enemy turn has no attack, so the figures move by their psychic rules.
        Host.Send(s.spawner.CAGES[1, 0].gameObject, "OnMouseDown");
        s.Play(3f);
        EnemyFigure[,] board = s.board;
        // The pawn steps one row down; the rook, blocked on its near side, slides to the far edge.
        Assert.Same(pawn, board[5, 4]);
        Assert.Same(rook, board[7, 6]);
        Assert.Same(blocker, board[2, 6]);
        Assert.Null(board[3, 6]);
        Vector2Int[] jumps = { new Vector2Int(2, 11), new Vector2Int(6, 11), new Vector2Int(3, 10), new Vector2Int(5, 10) };
        Assert.Single(jumps, j => board[j.x, j.y] == knight);
        Vector3 cell = s.spawner.CAGES[7, 6].transform.position;
        Assert.Equal(new Vector3(cell.x, 1.6f, cell.z), rook.transform.position);
        // Then the turn comes back to the hero.
        Assert.NotEmpty(s.manager.Get<List<Vector2>>("tt"));
        Assert.True(s.manager.CAN_ATACK);
    }

    static List<Warlock> Warlocks(BattleScene s) =>
        s.board.Cast<EnemyFigure>().Where(f => f is Warlock && f).Cast<Warlock>().ToList();

    /// <summary>Warlock: every 25th line brings the boss instead of a row, and the enemy's turns count towards its spell.</summary>
    [Fact]
    public void J29_Warlock()
    {
        BattleScene s = Sturm(() => SturmModificator.WARLOCK = true, 29);
        s.player.FIGURE = Figure.Rook;
        ClearBoard(s);
        s.Play(2.5f);
        s.spawner.Set("totalNumberOfShifts", 23);
        Host.Send(s.spawner.CAGES[2, 2].gameObject, "OnMouseDown");
        while (s.spawner.TOTAL_NUMBER_OF_SHIFTS < 24) s.Play(0.02f);
        Assert.Empty(Warlocks(s));
        while (s.spawner.TOTAL_NUMBER_OF_SHIFTS < 25) s.Play(0.02f);
        Warlock boss = Warlocks(s).Single();
        Assert.Contains(boss, Enumerable.Range(0, 8).Select(x => s.board[x, 22]));
        Assert.Equal(Figure.Warlock, boss.FIGURE);
        Assert.Same(s.bossSpamer.Get<Material[]>("materials")[boss.BOSS_INDEX], boss.Get<Renderer[]>("runes")[0].material);
        Assert.Equal(2, s.columns.Get<int>("columnLimit"));
        // At the enemy's turn the boss counts down to its spell; the camera shows it before the
        // turn comes back.
        s.Play(0.1f);
        Assert.Equal(2, boss.Get<int>("turnsBeforeSpell"));
        Assert.True(s.cameraMover.ACCENT_NEED);
        Vector3 look = s.cameraMover.Get<Transform>("basicCameraTransform").position;
        Assert.Equal(new Vector3(boss.transform.position.x, 3.2f, boss.transform.position.z - 2), look);
        s.Play(7f);
        Assert.True(s.manager.CAN_ATACK);
    }

    /// <summary>The warlock's spells (by the colour of its runes) on every third enemy turn, and its punch at a hero beside it.</summary>
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void Warlock_SpellsAndPunch(int power)
    {
        BattleScene s = Sturm(() => SturmModificator.WARLOCK = true);
        s.player.FIGURE = Figure.Rook;
        ClearBoard(s);
        s.Play(2.5f);
        BattleScene.Seed(() => Random.Range(0, 8) == 3 && Random.Range(0, 4) == power);
        s.bossSpamer.SpamBoss(1);
        Warlock boss = (Warlock)s.board[3, 1];
        Assert.Equal(power, boss.BOSS_INDEX);
        GameObject bonus = Object.Instantiate(s.bonusPrefab, new Vector3(-3 + 4 * 1.1f, 2f, 2 * 1.1f), Quaternion.identity);
        bonus.GetComponent<PowerUp>().SetType(Store.instanse.DICT_DEFS[WeaponType.rocket]);
        s.spawner.Reduction(bonus, 2, 8, 4);
        List<GameObject> onBoard = s.spawner.Get<List<GameObject>>("bonusAndTrapsInField");

        // The hero hops to and fro beside the boss: three enemy turns, a punch of 15 in each.
        foreach (int x in new[] { 4, 2, 4 })
        {
            Host.Send(s.spawner.CAGES[x, 0].gameObject, "OnMouseDown");
            s.Play(3.5f);
        }
        Assert.Equal(80 - 3 * 15, s.hunter.ENERGY);
        // The third turn brings the spell; the bonus beside the boss is swallowed first.
        Assert.DoesNotContain(bonus, onBoard);
        (int x, int z)[] around = { (2, 1), (4, 1), (2, 2), (3, 2), (4, 2) };
        EnemyFigure[] summoned = around.Select(c => s.board[c.x, c.z]).Where(f => f != null).ToArray();
        int traps = onBoard.Count(go => go && go.GetComponent<TrapEffectManager>() != null);
        switch (power)
        {
            case 0:
                Assert.Equal(2, summoned.Length);
                Assert.All(summoned, f => Assert.NotEqual(Figure.Barricade, f.FIGURE));
                break;
            case 1:
                Assert.Equal(2, summoned.Length);
                Assert.All(summoned, f => Assert.Equal(Figure.Barricade, f.FIGURE));
                break;
            case 2:
                Assert.Empty(summoned);
                Assert.Equal(2, traps);
                break;
            default:
                Assert.Empty(summoned);
                Assert.Equal(0, s.bossSpamer.SILENCE_INDEX);
                Assert.True(s.bossSpamer.Get<GameObject[]>("blockators")[0].activeSelf);
                break;
        }
        Assert.True(s.manager.CAN_ATACK);
    }

    /// <summary>Acid rain: the sky and the rain of the acid, more gifts of fate among the bonuses; the orange rain burns the hero every fifth line.</summary>
    [Fact]
    public void J29_Acid()
    {
        KeptObjects.Build();
        BattleScene.Seed(() => Random.Range(0, 2) == 0);
        SturmModificator.ACID = true;
        BattleScene s = BattleScene.Start(level: 0, enemyLevel: 2, ease: true);
        EnvironmentController environment = s.environment;
        s.Play(0.1f);
        Assert.Contains(RenderSettings.skybox, environment.Get<Material[]>("possibleSkyboxMaterialAcidRain"));
        Assert.True(environment.Get<GameObject>("orangeAcidRain").activeSelf);
        Assert.False(environment.Get<GameObject>("redAcidRain").activeSelf);
        Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
        // The table's bonuses, three more gifts of fate, and the clan's own skill.
        List<WeaponType> bonuses = s.spawnerAssistants[0].AVAIABLE_BONUSES;
        Assert.Equal(s.campaign.avaiableBonuses.GetLength(1) + 3 + 1, bonuses.Count);
        Assert.Equal(1 + 3, bonuses.Count(b => b == WeaponType.giftOfFate));
        for (int line = 1; line <= 5; line++)
        {
            Observer.OnTraversedLine();
            Assert.Equal(line < 5 ? 80 : 79, s.hunter.ENERGY);
        }
    }

    /// <summary>The red acid rain does not burn, but the enemies' blows cost one more.</summary>
    [Fact]
    public void Acid_RedRainHardensTheBlows()
    {
        KeptObjects.Build();
        BattleScene.Seed(() => Random.Range(0, 2) == 1);
        SturmModificator.ACID = true;
        BattleScene s = BattleScene.Start(level: 0, enemyLevel: 2, ease: true);
        EnvironmentController environment = s.environment;
        s.Play(0.1f);
        Assert.True(environment.Get<GameObject>("redAcidRain").activeSelf);
        Assert.False(environment.Get<GameObject>("orangeAcidRain").activeSelf);
        s.player.FIGURE = Figure.Rook;
        ClearBoard(s);
        for (int line = 0; line < 5; line++) Observer.OnTraversedLine();
        Assert.Equal(80, s.hunter.ENERGY);
        // A pawn strikes the hero after his hop: 7 at danger 2, and 1 for the acid.
        s.spawner.SimpleEnemySpawn(3, 2, Figure.Pawn);
        s.Play(2.5f);
        Host.Send(s.spawner.CAGES[2, 1].gameObject, "OnMouseDown");
        s.Play(4f);
        Assert.Equal(80 - 8, s.hunter.ENERGY);
    }

    /// <summary>Specialists: every fifth figure gets a trait; a wanted one pays glory, a bifurcating one splits every third enemy turn.</summary>
    [Fact]
    public void J29_Specialist()
    {
        BattleScene s = Sturm(() => SturmModificator.SPECIALIST = true, 129);
        s.player.FIGURE = Figure.Rook;
        List<EnemyFigure> figures = s.board.Cast<EnemyFigure>().Where(f => f).ToList();
        List<EnemyFigure> special = figures.Where(f => f.SPECIAL != SpecialType.usual).ToList();
        Assert.Equal(figures.Count / 5, special.Count);
        Assert.All(special, f => Assert.Contains(f.GetComponentsInChildren<Transform>(), t => t.name.StartsWith("SpecialIndicator")));
        Assert.All(special, f => Assert.Equal(f.SPECIAL == SpecialType.thief, f.GetComponentInChildren<ThiefSensor>() != null));
        ClearBoard(s);
        SpecialFigureController specialist = s.specials[1];

        // The hero takes a wanted bishop: its price in Vitality and 25 glory (and the combo's first 2).
        EnemyFigure wanted = Spawn(s, 2, 2, Figure.Bishop);
        BattleScene.Seed(() => Random.Range(0, 5) == 1);
        specialist.ChooseFeature(Figure.Bishop, wanted);
        Assert.Equal(SpecialType.wanted, wanted.SPECIAL);
        s.Play(2.5f);
        int glory = s.targets.GLORY_POINTS;
        Host.Send(s.spawner.CAGES[2, 2].gameObject, "OnMouseDown");
        s.Play(3f);
        Assert.Equal(glory + 25 + 2, s.targets.GLORY_POINTS);
        Assert.Equal(80 + 3, s.hunter.ENERGY);

        // A bifurcating pawn splits at the third enemy turn: it steps aside and its twin takes the other side.
        Assert.Equal(Figure.Bishop, s.player.FIGURE);
        EnemyFigure pawn = Spawn(s, 4, 6, Figure.Pawn);
        BattleScene.Seed(() => Random.Range(2, 4) == 2);
        specialist.ChooseFeature(Figure.Pawn, pawn);
        Host.Send(s.spawner.CAGES[3, 1].gameObject, "OnMouseDown");
        s.Play(3f);
        Assert.Same(pawn, s.board[4, 5]);
        Host.Send(s.spawner.CAGES[4, 1].gameObject, "OnMouseDown");
        s.Play(3f);
        Assert.Same(pawn, s.board[5, 4]);
        EnemyFigure twin = s.board[3, 4];
        Assert.Equal(Figure.Pawn, twin.FIGURE);
        Assert.Null(s.board[4, 4]);
        Assert.Equal(new Vector3(s.spawner.CAGES[3, 4].transform.position.x, 1.6f, s.spawner.CAGES[3, 4].transform.position.z), twin.transform.position);
    }

    /// <summary>Entrapment: the first sixteen rows are a set piece, its figures all awake and its bonuses laid; the common fill begins above them.</summary>
    [Fact]
    public void J29_Entrapment()
    {
        BattleScene s = Sturm(() => SturmModificator.ENTRAPMENT = true, 30);
        EnemyFigure[,] board = s.board;
        List<EnemyFigure> Rows(int from, int to) =>
            Enumerable.Range(from, to - from).SelectMany(z => Enumerable.Range(0, 8).Select(x => board[x, z])).Where(f => f).ToList();
        // The common fill leaves rows 0-2 empty and its far figures asleep; the set piece fills
        // from row 0 and wakes them all.
        List<EnemyFigure> setPiece = Rows(0, 16), common = Rows(16, 21);
        Assert.NotEmpty(Rows(0, 3));
        Assert.Contains(setPiece, f => f.FIGURE == Figure.Barricade);
        Assert.All(setPiece.Where(f => f.FIGURE != Figure.Barricade), f => Assert.False(f.Get<GameObject>("zObj").activeSelf));
        Assert.Contains(setPiece, f => f.FIGURE != Figure.Barricade && f.transform.position.z >= 8 * 1.1f);
        Assert.NotEmpty(common);
        Assert.All(common, f => Assert.True(f.Get<GameObject>("zObj").activeSelf));
        Assert.Contains(s.spawner.Get<List<GameObject>>("bonusAndTrapsInField"), b => b.CompareTag("PowerUp") && b.transform.position.z < 16 * 1.1f);
    }

    /// <summary>Spellbound: each kind of figure is worth little at first and more as more of its kind are taken; the pips show how many.</summary>
    [Fact]
    public void J29_Spellbound()
    {
        BattleScene s = Sturm(() => SturmModificator.SPELLBOUND = true, 29);
        s.player.FIGURE = Figure.Rook;
        ClearBoard(s);
        s.Play(2.5f);
        Assert.True(s.spellbound.Get<GameObject>("spellBoundsIndicator").activeSelf);
        Assert.Same(s.spellbound.Get<FigureBattleIndicatorSpellBound>("figureBattleIndicator"), s.manager.Get<FigureBattleIndicator>("figureBattleIndicator"));
        // The first rook is worth 1 (3 without the spell).
        Spawn(s, 2, 2, Figure.Rook);
        Host.Send(s.spawner.CAGES[2, 2].gameObject, "OnMouseDown");
        s.Play(3f);
        Assert.Equal(80 + 1, s.hunter.ENERGY);
        for (int i = 0; i < 4; i++) Observer.OnEnemyKilledByPlayer(Figure.Rook);
        // The sixth is worth 2; the pips fill one for every two taken.
        Spawn(s, 2, 3, Figure.Rook);
        Host.Send(s.spawner.CAGES[2, 3].gameObject, "OnMouseDown");
        s.Play(3f);
        Assert.Equal(80 + 1 + 2, s.hunter.ENERGY);
        s.manager.ShowFigureInterfaceIcon(true, Figure.Rook, SpecialType.usual);
        Image[] pips = s.spellbound.Get<Image[]>("spellboundIndicatorImages");
        Sprite[] pip = s.spellbound.Get<Sprite[]>("sprites");
        Assert.Equal(new[] { pip[1], pip[1], pip[1], pip[0], pip[0] }, pips.Select(i => i.sprite));
    }

    /// <summary>Caches: the bonus beside a figure may be a key (one at a time), then a chest, otherwise a ghost.</summary>
    [Fact]
    public void J29_Caches()
    {
        BattleScene s = Sturm(() => SturmModificator.CACHES = true, 29);
        SpawnerAssistant caches = s.spawner.Get<SpawnerAssistant>("currentSpawnerAssistant");
        Assert.Same(s.spawnerAssistants[2], caches);
        List<GameObject> onBoard = s.spawner.Get<List<GameObject>>("bonusAndTrapsInField");
        // The bonus goes to another column than the figure's (2); a roll of 1 or 2 in 7 is a cache.
        GameObject Cache(int z)
        {
            BattleScene.Seed(() => Random.Range(0, 8) == 5 && Random.Range(0, 7) == 1);
            caches.SpawnBonus(2, z);
            return onBoard.Single(go => go && go.transform.position.z == z * 1.1f && go.transform.position.x == -3f + 5 * 1.1f);
        }
        GameObject key = Cache(21), chest = Cache(22), ghost = Cache(23);
        Assert.Equal(("Key", "Chest", "Ghost"), (key.tag, chest.tag, ghost.tag));
        Assert.Equal(key.GetComponent<PowerUpKey>().Get<int>("chestIndex"), chest.GetComponent<PowerUpKey>().Get<int>("chestIndex"));
    }

    /// <summary>Hostages: every eighth figure is a hostage; rescued it pays 50 glory, lost past the hero it costs 150.</summary>
    [Fact]
    public void J29_Hostages()
    {
        BattleScene s = Sturm(() => SturmModificator.HOSTAGES = true, 29);
        s.player.FIGURE = Figure.Rook;
        List<EnemyFigure> figures = s.board.Cast<EnemyFigure>().Where(f => f).ToList();
        Assert.Equal(figures.Count / 8, figures.Count(f => f is Hostage));
        ClearBoard(s);
        FlithTextSpamer texts = s.figureAssistants[1].Get<FlithTextSpamer>("flithTextSpamer");
        s.spawner.HostageSpam(2, 2, Figure.Hostage, texts);
        s.spawner.HostageSpam(5, 1, Figure.Hostage, texts);
        EnemyFigure rescued = s.board[2, 2], lost = s.board[5, 1];
        s.Play(2.5f);
        int glory = s.targets.GLORY_POINTS;
        // The hero reaches the first (50, and the combo's 2) while the second scrolls off the board.
        Host.Send(s.spawner.CAGES[2, 2].gameObject, "OnMouseDown");
        s.Play(3f);
        Assert.Equal(glory + 50 + 2 - 150, s.targets.GLORY_POINTS);
        Assert.True(rescued == null && lost == null);
        Assert.Equal(80, s.hunter.ENERGY);
    }

    /// <summary>Pillars: they rise far more often; without the blessings there is no sanctuary; the cleaner and the lava pillars hurt.</summary>
    [Fact]
    public void J29_Pillars()
    {
        BattleScene s = Sturm(() => SturmModificator.PILLARS = true, 29);
        s.player.FIGURE = Figure.Rook;
        ClearBoard(s);
        BlessingController pillars = s.spawner.Get<BlessingController>("blessingController");
        Assert.Same(s.otherBlessings[0], pillars);
        Assert.Equal(new[] { 0.07f, 0.21f, 0.35f, 0.56f }, pillars.Get<float[]>("currentLimiters"));
        s.Play(2.5f);
        for (int i = 0; i < 4; i++) Observer.OnTraversedLine();
        BattleScene.Seed(() => Random.Range(0f, 1f) <= 0.07f);
        Assert.Null(s.spawner.SimpleEnemySpawn(4, 5, Figure.Pawn).GetComponent<Sanctuary>());

        // The cleaner takes 30 Corruption for 30 Vitality; the lava pillar burns 20.
        s.manager.ChangeFilth(Figure.King);
        for (int i = 0; i < 4; i++) Observer.OnTraversedLine();
        BlessingAura cleaner = s.Pillar(1, 1, PillarType.Cleaner);
        s.HopBeside(1, cleaner);
        Assert.Equal(80 - 30, s.hunter.ENERGY);
        s.Play(2f);
        Assert.Equal("3%", s.filth.Get<Text>("filthPercentText").text);
        for (int i = 0; i < 4; i++) Observer.OnTraversedLine();
        BlessingAura lava = s.Pillar(4, 1, PillarType.Lava);
        Host.Send(s.hero, "OnTriggerExit", cleaner.gameObject);
        s.HopBeside(4, lava);
        Assert.Equal(80 - 30 - 20, s.hunter.ENERGY);
    }
}
