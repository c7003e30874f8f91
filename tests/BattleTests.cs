using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The battle (scene 1): board, moves, enemy turn, goals and payout.</summary>
public class BattleTests : EngineTest
{
    static List<EnemyFigure> Row(BattleScene s, int z) =>
        Enumerable.Range(0, 8).Select(x => s.spawner.ENEMY_FIGURES[x, z]).ToList();

    [Fact]
    public void J15_BoardAndScrollingDeck()
    {
        Random.InitState(115);
        BattleScene s = BattleScene.Start(level: 0);
        s.Play(3f);
        // The penalty for quitting mid-battle waits for the next start; none is taken now.
        Assert.Equal((true, Foundation.foundResting), (Store.PLAYER_LOST_SECTOR, Store.CURRENT_FOUNDATION));
        EnemyFigure[,] board = s.spawner.ENEMY_FIGURES;
        Assert.Equal(new[] { 8, 24 }, new[] { s.spawner.CAGES.GetLength(0), s.spawner.CAGES.GetLength(1) });
        List<EnemyFigure> figures = board.Cast<EnemyFigure>().Where(f => f != null).ToList();
        Assert.NotEmpty(figures);
        Assert.All(figures, f => Assert.Contains(f.FIGURE, s.enemies.avaiableFs));
        Assert.All(new[] { 0, 1, 2, 21, 22, 23 }, z => Assert.All(Row(s, z), f => Assert.Null(f)));

        int lines = 0;
        Observer.TraversedLine.AddListener(() => lines++);
        // A hop of five rows: the deck scrolls five times, the enemy turn comes after the last.
        s.spawner.MoveDeck(5);
        int dropped = 0, spawned = 0;
        for (int shift = 1; shift < 5; shift++)
        {
            EnemyFigure[,] before = (EnemyFigure[,])s.spawner.ENEMY_FIGURES.Clone();
            Cage[] firstCages = Enumerable.Range(0, 8).Select(x => s.spawner.CAGES[x, 0]).ToArray();
            List<EnemyFigure> leaving = Row(s, 0).Where(f => f != null).ToList();
            while (s.spawner.TOTAL_NUMBER_OF_SHIFTS < shift) s.Play(0.02f);
            board = s.spawner.ENEMY_FIGURES;
            Assert.Equal(shift, lines);
            for (int x = 0; x < 8; x++)
            {
                for (int z = 1; z < 22; z++) Assert.Same(before[x, z], board[x, z - 1]);
                Assert.Same(firstCages[x], s.spawner.CAGES[x, 23]);
                Assert.Equal(23 * 1.1f, firstCages[x].transform.position.z, 3);
                if (board[x, 22] == null) continue;
                spawned++;
                Assert.InRange(board[x, 22].transform.position.z - s.spawner.CAGES[x, 22].transform.position.z, -0.2f, 0.2f);
            }
            // Each figure stands in one cell.
            List<EnemyFigure> now = board.Cast<EnemyFigure>().Where(f => f != null).ToList();
            Assert.Equal(now.Count, now.Distinct().Count());
            s.Play(0.1f);
            Assert.All(leaving, f => Assert.True(f == null));
            dropped += leaving.Count;
        }
        Assert.True(dropped > 0 && spawned > 0);
        s.Play(3f);
        Assert.Equal(5, s.spawner.TOTAL_NUMBER_OF_SHIFTS);
        Assert.Equal(-5 * 1.1f, s.deck.transform.position.z, 3);
    }

    static List<Vector2> Blinking(BattleScene s)
    {
        List<Vector2> cells = new List<Vector2>();
        for (int x = 0; x < 8; x++)
            for (int z = 0; z < 24; z++)
                if (s.spawner.CAGES[x, z].Get<bool>("blinkingGoes")) cells.Add(new Vector2(x, z));
        return cells;
    }

    [Fact]
    public void J16_HerosMove()
    {
        Random.InitState(16);
        BattleScene s = BattleScene.Start(level: 0);
        s.Play(0.1f);
        s.player.FIGURE = Figure.Knight;
        s.Play(2.5f);
        // A knight on column 2 of the first row: two forward and one aside, or one forward and two aside.
        Vector2[] jumps = { new Vector2(0, 1), new Vector2(1, 2), new Vector2(3, 2), new Vector2(4, 1) };
        Assert.Equal(jumps, Blinking(s).OrderBy(v => v.x));
        Cage target = s.spawner.CAGES[3, 2];
        MeshRenderer tile = target.Get<MeshRenderer>("meshRenderer");
        Material plain = target.MATERIAL;
        Assert.Same(Store.Get_STANDARD_HIGHLITED, tile.sharedMaterial);
        s.Play(0.5f);
        Assert.Same(plain, tile.sharedMaterial);

        // A cage out of reach refuses the click.
        Host.Send(s.spawner.CAGES[2, 1].gameObject, "OnMouseDown");
        s.Play(0.1f);
        Assert.False(s.player.MOVING);

        Host.Send(target.gameObject, "OnMouseDown");
        Assert.True(s.player.MOVING);
        Assert.Empty(Blinking(s));
        while (s.player.MOVING) s.Play(0.02f);
        Assert.True((new Vector3(-3 + 3 * 1.1f, 1.6f, 2 * 1.1f) - s.hero.transform.position).magnitude < 1e-3f);
        Assert.Equal(3, s.player.XPOS);
        s.Play(1.5f);
        // The deck scrolled the two rows back under the hero.
        Assert.Equal(2, s.spawner.TOTAL_NUMBER_OF_SHIFTS);
        Assert.Equal(0, s.hero.transform.position.z, 3);
        Assert.Same(target, s.spawner.CAGES[3, 0]);
    }

    [Fact]
    public void J17_CaptureAndContact()
    {
        Random.InitState(17);
        BattleScene s = BattleScene.Start(level: 0);
        s.Play(0.1f);
        s.player.FIGURE = Figure.Knight;
        GameObject rook = s.spawner.SimpleEnemySpawn(3, 2, Figure.Rook).gameObject;
        s.Play(2.5f);
        s.Land(3, 2);
        // The capture: the rook falls, the hero takes its shape and its price in Vitality.
        Assert.True(rook == null);
        Assert.Equal(Figure.Rook, s.player.FIGURE);
        Assert.True(s.looks.Get<GameObject[]>("figures_0_classic")[2].activeSelf);
        Assert.Equal(80 + 3, s.hunter.ENERGY);
        s.Play(4f);

        // Traps and bonuses act when the hero meets them.
        List<GameObject> onBoard = s.spawner.Get<List<GameObject>>("bonusAndTrapsInField");
        s.spawner.SetTraps(1, s.player.XPOS, (int)TrapType.poison);
        GameObject poison = onBoard.Last();
        s.spawner.SetTraps(2, s.player.XPOS, (int)TrapType.flith);
        GameObject corruption = onBoard.Last();
        GameObject bonus = Object.Instantiate(s.bonusPrefab);
        bonus.GetComponent<PowerUp>().SetType(Store.instanse.DICT_DEFS[WeaponType.rocket]);
        s.spawner.AddBonusOrTrap(bonus);
        int energy = s.hunter.ENERGY;
        Host.Send(s.hero, "OnTriggerEnter", poison);
        Host.Send(s.hero, "OnTriggerEnter", corruption);
        Host.Send(s.hero, "OnTriggerEnter", bonus);
        s.Play(1.5f);
        Assert.Equal(energy - 10, s.hunter.ENERGY);
        Assert.Equal("15%", s.filth.Get<Text>("filthPercentText").text);
        Assert.True(poison == null && corruption == null);
        Assert.Equal(WeaponType.rocket, s.bandolier[0]);
        Assert.DoesNotContain(bonus, onBoard);
    }

    [Fact]
    public void J18_EnemyTurnAndCorruption()
    {
        Random.InitState(18);
        BattleScene s = BattleScene.Start(level: 0);
        s.Play(0.1f);
        s.player.FIGURE = Figure.Knight;
        // After the hop to column 4 and one scroll, this pawn stands diagonally before the hero.
        GameObject pawn = s.spawner.SimpleEnemySpawn(5, 2, Figure.Pawn).gameObject;
        List<int> hits = new List<int>();
        Observer.RecieveAttack.AddListener(hits.Add);
        s.Play(2.5f);
        Host.Send(s.spawner.CAGES[4, 1].gameObject, "OnMouseDown");
        while (s.spawner.TOTAL_NUMBER_OF_SHIFTS < 1) s.Play(0.02f);
        Assert.Equal(1, s.manager.NUMBER_OF_ATACKS);
        Assert.Null(s.spawner.ENEMY_FIGURES[5, 1]);
        s.Play(2f);
        // The pawn flew at the hero, hurt him by its price at danger 3 and fell; the move is his again.
        Assert.True(pawn == null);
        Assert.Equal(new[] { -7 }, hits);
        Assert.Equal(80 - 7, s.hunter.ENERGY);
        Assert.Equal(Figure.Knight, s.player.FIGURE);
        Assert.True(s.manager.IS_BLINKING);

        // Corruption: a king that slips past adds 33. At 100 the guardian angel saves once.
        s.manager.SECOND_CHANCE = true;
        for (int i = 0; i < 4; i++) s.manager.ChangeFilth(Figure.King);
        s.Play(1.5f);
        Assert.Equal(25f, s.filth.Get<float>("accumulatedFilth"));
        Assert.False(s.manager.SECOND_CHANCE);
        Assert.False(s.manager.GameEnded);
        for (int i = 0; i < 3; i++) s.manager.ChangeFilth(Figure.King);
        Assert.Equal(100f, s.filth.Get<float>("accumulatedFilth"));
        Assert.True(s.manager.GameEnded);
        Assert.Equal(Foundation.foundSturmDefeat, Store.CURRENT_FOUNDATION);
        s.Play(5.5f);
        Assert.True(s.endGameBlock.activeSelf);
        Assert.True(s.endGameButtons[3].activeSelf && s.endGameButtons[4].activeSelf);
    }

    /// <summary>What the game reports through Observer while the hero works on the current goal.</summary>
    static void WorkOnGoal(TargetsController t, int times)
    {
        Figure figure = t.Get<Figure>("countedFigure");
        for (int i = 0; i < times; i++)
            switch (t.Get<TypesOfTarget>("targetType"))
            {
                case TypesOfTarget.lines: Observer.OnTraversedLine(); break;
                case TypesOfTarget.health: Observer.OnReplenishHealth(1); break;
                case TypesOfTarget.corruption: Observer.OnClearCorruption(1); break;
                case TypesOfTarget.killingByColumn: Observer.OnKillingByColumn(); break;
                case TypesOfTarget.useBonus: Observer.OnBonusUsed(t.COUNTED_BONUS); break;
                case TypesOfTarget.killLikeChess: Observer.OnEnemyKilledByPlayer(figure); break;
                case TypesOfTarget.killedWithBonus: Observer.OnEnemyKilledByBonus(figure); break;
            }
    }

    [Fact]
    public void J19_BattleGoals()
    {
        Random.InitState(47);
        BattleScene s = BattleScene.Start(level: 0);
        Text info = s.reflector.Get<Text>("infoTargetText");
        Text awards = s.reflector.Get<Text>("awardsText");
        s.Play(4f);
        // The Storm draws its goals at random.
        Assert.Equal(TypesOfTarget.health, s.targets.Get<TypesOfTarget>("targetType"));
        Assert.Equal("Restore 25 points of Vitality. Restored 0 out of 25", info.text);
        Assert.Equal("Reward for completing: 50", awards.text);
        Observer.OnReplenishHealth(10);
        Assert.Equal("Restore 25 points of Vitality. Restored 10 out of 25", info.text);
        Observer.OnReplenishHealth(15);
        Assert.Equal("Goal accomplished.", info.text);
        Assert.Equal("50", s.reflector.Get<Text>("gloryPointsText").text);

        // A second later comes another goal, never the same kind twice running.
        s.Play(4f);
        Assert.Equal(TypesOfTarget.lines, s.targets.Get<TypesOfTarget>("targetType"));
        Assert.Equal("Overcome 25 lines. Overcome 0 out of 25", info.text);
        WorkOnGoal(s.targets, 24);
        Assert.Equal("Overcome 25 lines. Overcome 24 out of 25", info.text);
        WorkOnGoal(s.targets, 1);
        Assert.Equal(100, s.targets.GLORY_POINTS);
        s.Play(1.5f);
        Assert.NotEqual(TypesOfTarget.lines, s.targets.Get<TypesOfTarget>("targetType"));
    }

    [Fact]
    public void J20_EndOfBattleAndPayout()
    {
        Random.InitState(20);
        // A Storm sent by the map: won at its deadline line.
        BattleScene storm = BattleScene.Start(level: 0, deadline: 3);
        Store.TARGET_COORS = new Vector2(4, 10);
        storm.Play(3f);
        Observer.QweenDown(2);
        storm.targets.AddPostulate(3);
        storm.spawner.MoveDeck(3);
        storm.Play(2.5f);
        // The sector is captured; glory, postulates and revelations are banked and saved.
        int glory = storm.targets.GLORY_POINTS;
        Assert.True(storm.manager.GameEnded);
        Assert.Equal(1, Store.CAMPAIGN_WINS);
        Assert.Equal(0, Store.instanse.owner[10, 4]);
        Assert.Equal(Foundation.foundSturmVictory, Store.CURRENT_FOUNDATION);
        Assert.Equal(glory, Store.AVAILABLE_GP);
        Assert.Equal(3, Store.POSTULATES);
        Assert.Equal(2, Store.ACCUMULATED_REVELATIONS);
        Assert.Equal(1, PlayerPrefs.GetInt("CAMPAIGN_WINS"));
        Assert.Equal(3, PlayerPrefs.GetInt("POSTULATES"));
        Assert.Equal(0, PlayerPrefs.GetInt("PLAYER_LOST_SECTOR"));
        // Five seconds after the end the summary shows, with the way to the Citadel.
        storm.Play(4.5f);
        Assert.True(storm.endGameBlock.activeSelf && storm.endGameButtons[2].activeSelf);
        Assert.Equal("2", storm.reflector.Get<Text>("summuryRevilations").text);
        storm.menu.DelayedStart(5);
        storm.Play(1.1f);
        Assert.Equal(5, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);

        // A second battle in the same run: a tutorial level, won by the three goals of its row.
        BattleScene s = null;
        Host.sceneLoaded += index => s = index == 1 ? BattleScene.Build() : s;
        Store.CURRENT_LEVEL = 1;
        Store.ENEMY_LEVEL = 0;
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        Host.Frame();
        s.Play(1f);
        for (int goal = 0; goal < 3; goal++)
        {
            TypesOfTarget type = s.targets.Get<TypesOfTarget>("targetType");
            Assert.Equal(s.campaign.lvlGoals[1, goal], type);
            WorkOnGoal(s.targets, type == TypesOfTarget.lines || type == TypesOfTarget.health ? 25 : 3);
            s.Play(1.5f);
        }
        Assert.True(s.manager.GameEnded);
        Assert.InRange(s.targets.GLORY_POINTS, 125, 150);
        Assert.Equal(glory + s.targets.GLORY_POINTS, Store.AVAILABLE_GP);
        s.Play(4f);
        Assert.True(s.endGameButtons[0].activeSelf && s.endGameButtons[1].activeSelf);
        // The next level waits behind the Next button.
        Assert.Equal(2, Store.CAMPAIGN_LEVEL);
        s.menu.DelayedStart(3);
        s.Play(1.1f);
        Assert.Equal(3, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(2, Store.CURRENT_LEVEL);
    }

    [Fact]
    public void J30_BattleHudAndHints()
    {
        Random.InitState(30);
        BattleScene s = BattleScene.Start(level: 0);
        Text Label(Component owner, string field) => owner.Get<Text>(field);
        s.Play(0.1f);
        s.spawner.SimpleEnemySpawn(5, 1, Figure.Rook);
        s.Play(1.4f);
        Assert.Equal("3", Label(s.reflector, "dangerLevelText").text);
        Assert.Equal("Corruption Level", Label(s.reflector, "flithText").text);
        Assert.Equal("Vitality", Label(s.reflector, "vitalityText").text);
        Assert.Equal("0", Label(s.reflector, "postulatesText").text);
        Assert.Equal("80", Label(s.reflector, "vitalityValueText").text);
        Assert.Same(s.vitality.Get<Sprite[]>("vitalitySprites")[2], s.vitality.Get<Image>("vitalityImage").sprite);
        // The level's title is typed in the middle of the screen.
        Assert.Equal("Storm", string.Concat(s.canvas.GetComponentsInChildren<SymbolAnimated>().Select(a => a.GetComponent<TMPro.TMP_Text>().text)));

        // Hovering an enemy names it under the figure icon (the camera at (0, 10, -10) looks along
        // the board: the pointer over column 5, at a figure's head height).
        Host.MousePosition = new Vector3(-3 + 5 * 1.1f + 960, 2.05f - 10 + 540, 0);
        s.Play(0.6f);
        Assert.True(s.figureIndicator.Get<GameObject>("indicator").activeSelf);
        Assert.True(s.figureIndicator.Get<GameObject[]>("figureIcons")[2].activeSelf);
        Assert.Equal("Rook ", Label(s.hintNamer, "figureName").text);
        Host.MousePosition = Vector3.zero;

        // The Tome's slot and its hint, a resource hint and a card.
        s.bandolier.TryAddWeaponToBandolier(WeaponType.rocket);
        Assert.Equal("5", s.bandolier.Get<Text[]>("preparedWeaponPriceText")[0].text);
        Host.Send(s.weaponButtons[0].gameObject, "OnPointerEnter");
        s.Play(1.1f);
        GameObject hint = s.weaponHint.Get<GameObject>("floatingBonus");
        Assert.True(hint.activeSelf);
        Assert.Equal("Magic Arrow", Label(s.weaponHint, "floatingBonusNameText").text);
        Host.Send(s.weaponButtons[0].gameObject, "OnPointerExit");
        Assert.False(hint.activeSelf);
        Host.Send(s.resourceHints.First(h => h.Get<int>("number") == 18).gameObject, "OnPointerEnter");
        s.Play(1.1f);
        Assert.Equal("Vitality", Label(s.weaponHint, "floatingBonusNameText").text);
        s.hunter.ShowColumnCard();
        Assert.Single(s.canvas.GetComponentsInChildren<CardRoatation>());

        // The enchanter minion walks in on the hero's turn and shells his column.
        GameObject minion = s.manager.Get<GameObject>("goTank");
        Assert.True(minion.activeSelf);
        s.Play(2f);
        Assert.InRange(minion.transform.position.x, 5.75f, 5.85f);
        Assert.Equal(true, minion.GetComponent<Animator>().GetParameter("Summon"));
        s.Play(1.5f);
        EnchanterFireball fireball = s.controllers.GetComponentsInChildren<EnchanterFireball>().Single();
        Assert.True(fireball.transform.position.y > 1.6f);
        s.Play(3.5f);
        // It hits him and the counter follows.
        Assert.True(s.hunter.ENERGY < 80);
        Assert.Equal(s.hunter.ENERGY.ToString(), Label(s.reflector, "vitalityValueText").text);
    }

    /// <summary>Figure set 16 has its own corruption table; a warlock that slips past and the healer pillar still count.</summary>
    [Fact]
    public void FigureSet16_CorruptionTableCoversEveryFigure()
    {
        KeptObjects.Build();
        Store.FIGURE_SET_INDEX = 16;
        BattleScene s = BattleScene.Start(level: 0);
        s.Play(0.1f);
        s.manager.ChangeFilth(Figure.Warlock);
        s.manager.ChangeFilth(Figure.Hostage);
        s.manager.ChangeFilth(Figure.Pillar);
        Assert.Equal(20f + 30f, s.filth.Get<float>("accumulatedFilth"));
    }
}
