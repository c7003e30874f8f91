using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The Tome's spells in the battle (scene 1): casting, the striking and the helping spells.</summary>
public class SpellTests : EngineTest
{
    /// <summary>
    /// A level 0 battle in ease mode (no enchanter shelling the hero) with the Tome's six slots
    /// (Armory level 3), in the given figure set; set 8 changes no spell. Modifiers the map would
    /// set go after KeptObjects.Build() and before this.
    /// </summary>
    internal static BattleScene Start(int figureSet = 8)
    {
        if (Store.instanse == null) KeptObjects.Build();
        Store.FIGURE_SET_INDEX = figureSet;
        Store.TEMPLES[7] = 3;
        UnityEngine.Random.InitState(22);
        return BattleScene.Start(level: 0, ease: true);
    }

    /// <summary>The spell goes into the Tome's first free slot (as a picked bonus does); returns the slot.</summary>
    static int Give(BattleScene s, WeaponType spell)
    {
        s.bandolier.TryAddWeaponToBandolier(spell);
        for (int i = 5; i >= 0; i--)
            if (s.bandolier[i] == spell) return i;
        throw new InvalidOperationException("the Tome is full");
    }

    /// <summary>Puts the spell in the Tome and clicks its slot's button.</summary>
    static void Cast(BattleScene s, WeaponType spell) => Host.Send(s.weaponButtons[Give(s, spell)].gameObject, "OnPointerClick");

    /// <summary>A piece made by the spawner's own method on an empty cell.</summary>
    static EnemyFigure Put(BattleScene s, int x, int z, Figure figure)
    {
        if (s.board[x, z] != null) throw new InvalidOperationException($"cell {x},{z} is taken");
        s.spawner.SimpleEnemySpawn(x, z, figure);
        return s.board[x, z];
    }

    static List<EnemyFigure> Figures(BattleScene s) => s.board.Cast<EnemyFigure>().Where(f => f != null).ToList();

    static List<TrapEffectManager> Traps(BattleScene s) => s.deck.GetComponentsInChildren<TrapEffectManager>().ToList();

    /// <summary>The pieces standing on the cells that match the rule.</summary>
    static HashSet<EnemyFigure> On(BattleScene s, Func<int, int, bool> rule)
    {
        HashSet<EnemyFigure> set = new HashSet<EnemyFigure>();
        for (int x = 0; x < 8; x++)
            for (int z = 0; z < s.board.GetLength(1); z++)
                if (s.board[x, z] != null && rule(x, z)) set.Add(s.board[x, z]);
        return set;
    }

    /// <summary>Exactly the expected pieces are gone from the board, every other piece stands.</summary>
    static void Struck(IEnumerable<EnemyFigure> before, HashSet<EnemyFigure> expected)
    {
        Assert.NotEmpty(expected);
        foreach (EnemyFigure f in before) Assert.Equal(expected.Contains(f), f == null);
    }

    [Fact]
    public void J21_SpellBandolier()
    {
        BattleScene s = Start();
        s.Begin(Figure.Knight);
        Bandolier tome = s.bandolier;
        PlayerHunter hero = s.hunter;
        Text[] prices = tome.Get<Text[]>("preparedWeaponPriceText");
        Image[] icons = tome.Get<Image[]>("iconImages");
        Give(s, WeaponType.rocket);
        Give(s, WeaponType.starfall);
        Assert.Equal(new[] { "5", "15" }, prices.Take(2).Select(t => t.text));

        // A click on the slot's button: the price is paid, the slot empties and dims, the arrow flies.
        Image button = s.weaponButtons[0].GetComponent<Image>();
        Host.Send(button.gameObject, "OnPointerClick");
        Assert.Equal(80 - 5, hero.ENERGY);
        Assert.Equal(WeaponType.none, tome[0]);
        Assert.Equal("", prices[0].text);
        Assert.Same(Store.instanse.IconSprites[0], icons[0].sprite);
        Assert.Equal(new Color(0.849f, 0.849f, 0.849f, 0.333f), button.color);
        Assert.Single(s.controllers.GetComponentsInChildren<Rocket>());
        Assert.False(s.manager.CAN_ATACK);
        Assert.True(s.UntilHeroMove());

        // Key 2 with Vitality only equal to the price: refused, the slot kept, the portrait blinks red.
        hero.CreateFloatingScore(15 - hero.ENERGY, Vector2.zero);
        Image portrait = s.vitality.Get<Image>("vitalityImage");
        Color plain = portrait.color;
        Host.PressKey(KeyCode.Alpha2);
        s.Play(0.04f);
        Assert.Equal((WeaponType.starfall, 15), (tome[1], hero.ENERGY));
        Assert.True(s.manager.CAN_ATACK);
        Assert.Equal(Color.red, portrait.color);
        s.Play(1.3f);
        Assert.Equal(plain, portrait.color);

        // With more, key 2 casts it.
        hero.CreateFloatingScore(80 - 15, Vector2.zero);
        Host.PressKey(KeyCode.Alpha2);
        s.Play(0.04f);
        Assert.Equal((WeaponType.none, 80 - 15), (tome[1], hero.ENERGY));
        Assert.True(s.UntilHeroMove());

        // A warlock's spell silences slot 0: its key refuses.
        Give(s, WeaponType.rage);
        s.bossSpamer.SilenceOneWeapon();
        Assert.True(s.bossSpamer.Get<GameObject[]>("blockators")[0].activeSelf);
        Host.PressKey(KeyCode.Alpha1);
        s.Play(0.04f);
        Assert.Equal((WeaponType.rage, 80 - 15), (tome[0], hero.ENERGY));
        Assert.True(s.manager.CAN_ATACK);
    }

    [Theory]
    [InlineData(WeaponType.rocket, 8)]
    [InlineData(WeaponType.threeRocket, 8)]
    [InlineData(WeaponType.jericho, 8)]
    [InlineData(WeaponType.starfall, 8)]
    [InlineData(WeaponType.grenade, 8)]
    [InlineData(WeaponType.grenade, 13)]
    [InlineData(WeaponType.curse, 8)]
    [InlineData(WeaponType.respect, 8)]
    [InlineData(WeaponType.lava, 8)]
    [InlineData(WeaponType.moses, 8)]
    [InlineData(WeaponType.oHara, 8)]
    [InlineData(WeaponType.rays, 8)]
    [InlineData(WeaponType.lightBall, 8)]
    [InlineData(WeaponType.taunt, 8)]
    public void J22_StrikingSpells(WeaponType spell, int figureSet)
    {
        BattleScene s = Start(figureSet);
        s.Begin(Figure.Knight);
        // The hero, a knight, stands on column 2 of row 0; a few more pieces join the board.
        foreach ((int x, int z) in new[] { (2, 5), (2, 9), (4, 2), (0, 2), (1, 3), (6, 6) })
            if (s.board[x, z] == null) Put(s, x, z, Figure.Pawn);
        List<EnemyFigure> before = Figures(s);
        HashSet<EnemyFigure> expected = null;
        switch (spell)
        {
            case WeaponType.rocket: // the arrow pierces the hero's column
                expected = On(s, (x, z) => x == 2);
                Cast(s, spell);
                break;
            case WeaponType.threeRocket: // and two more pierce the diagonals
                expected = On(s, (x, z) => Math.Abs(x - 2) == z || x == 2);
                Cast(s, spell);
                break;
            case WeaponType.jericho: // the arrow bursts at the first piece ahead, and its fragments at theirs
                EnemyFigure first = s.board[2, 5];
                Cast(s, spell);
                Assert.True(s.UntilHeroMove());
                Assert.True(first == null && before.Count(f => f == null) > 1);
                s.Play(4f);
                // Every arrow has come back to the quiver, once.
                List<Rocket> pool = s.weapon.Get<List<Rocket>>("sleepingRocketScripts");
                Assert.Equal(pool.Count, pool.Distinct().Count());
                Assert.Empty(s.controllers.GetComponentsInChildren<Rocket>());
                return;
            case WeaponType.starfall: // 35 stars on the cells of the first eight rows, in the first shuffled order
                Vector2[,] layout = s.controllers.GetComponent<MeteorStorm>().Get<Vector2[,]>("coordinates");
                HashSet<(int, int)> cells = new HashSet<(int, int)>();
                for (int i = 0; i < 35; i++) cells.Add(((int)Math.Round((layout[0, i].x + 3) / 1.1f), (int)Math.Round(layout[0, i].y / 1.1f)));
                expected = On(s, (x, z) => cells.Contains((x, z)));
                Cast(s, spell);
                break;
            case WeaponType.grenade: // after the next hop the cells around the hero blow up: 3x3, 5x5 in set 13
                int r = figureSet == 13 ? 2 : 1;
                for (int x = 3 - r; x <= 3 + r; x++)
                    for (int z = 2 - r; z <= 2 + r; z++)
                        if (s.board[x, z] == null && (x, z) != (3, 2) && (x, z) != (2, 0)) Put(s, x, z, Figure.Pawn);
                before = Figures(s);
                expected = On(s, (x, z) => Math.Abs(x - 3) <= r && Math.Abs(z - 2) <= r);
                Cast(s, spell);
                Assert.True(s.player.Get<GameObject>("grenadeIndicator").activeSelf);
                s.Land(3, 2);
                s.Play(0.02f);
                break;
            case WeaponType.curse: // the chosen piece
                expected = new HashSet<EnemyFigure> { s.board[6, 6] };
                Cast(s, spell);
                Assert.True(s.manager.CURSE_READY);
                Host.Send(s.board[6, 6].gameObject, "OnMouseDown");
                break;
            case WeaponType.respect: // after the next hop the rows behind, under and ahead of the hero leave the board
                expected = On(s, (x, z) => z >= 1 && z <= 3);
                Cast(s, spell);
                s.Land(3, 2);
                s.Play(1.22f);
                break;
            case WeaponType.lava: // the cells of the other colour than the hero's, sixteen rows
                expected = On(s, (x, z) => (x + z) % 2 == 1 && z < 16);
                Cast(s, spell);
                break;
            case WeaponType.moses: // the edge columns leave, the rest step aside from the middle; not the hero's row
                EnemyFigure[,] was = (EnemyFigure[,])s.board.Clone();
                expected = On(s, (x, z) => (x == 0 || x == 7) && z > 0);
                Cast(s, spell);
                s.Play(1.1f);
                for (int x = 1; x < 7; x++)
                    for (int z = 1; z < 22; z++)
                        if (was[x, z] != null)
                        {
                            int to = x < 4 ? x - 1 : x + 1;
                            Assert.Same(was[x, z], s.board[to, z]);
                            Assert.Equal(-3 + to * 1.1f, was[x, z].transform.position.x, 3);
                        }
                break;
            case WeaponType.oHara: // a grenade thrown at a piece in front of the hero blows up 3x3 around it
                Cast(s, spell);
                Vector2Int target = s.controllers.GetComponent<PrivateOHara>().Get<Vector2Int>("targetPos");
                Assert.True(target.x >= 1 && target.x <= 6 && target.y >= 3 && target.y <= 4 && s.board[target.x, target.y] != null);
                expected = On(s, (x, z) => Math.Abs(x - target.x) <= 1 && Math.Abs(z - target.y) <= 1);
                OHaraGrenade grenade = s.controllers.GetComponent<PrivateOHara>().Get<OHaraGrenade>("oHaraGrenade");
                while (grenade.gameObject.activeSelf) s.Play(0.02f);
                s.Play(0.02f);
                break;
            case WeaponType.rays: // two aimed rays send spheres bouncing between the walls through a row of pieces
                for (int x = 0; x < 8; x++)
                    if (s.board[x, 7] == null) Put(s, x, 7, Figure.Pawn);
                HashSet<EnemyFigure> row = On(s, (x, z) => z == 7);
                RaysController rays = s.controllers.GetComponent<RaysController>();
                Cast(s, spell);
                Assert.True(rays.Get<GameObject>("LaunchRayButton").activeSelf);
                s.Play(0.5f);
                Host.PressKey(KeyCode.Space);
                s.Play(0.1f);
                Assert.False(rays.Get<GameObject>("raysCarrier").activeSelf);
                Assert.True(s.UntilHeroMove());
                Assert.True(row.Count(f => f == null) >= 2);
                RayRotation[] rotations = rays.Get<RayRotation[]>("rayRotations");
                RayOfHopeSphere[] spheres = rays.Get<RayOfHopeSphere[]>("rayOfHopeSpheres");
                for (int i = 0; i < 2; i++) Assert.Same(rotations[i].transform, spheres[i].transform.parent);
                return;
            case WeaponType.lightBall: // a ball of lightning bounces over the field, striking what it meets
                Cast(s, spell);
                Assert.True(s.UntilHeroMove());
                Assert.True(before.Count(f => f == null) > 0);
                Assert.False(s.ballLightning.activeSelf);
                Assert.False(s.ballLightning.transform.Find("InvisibleWalls").gameObject.activeSelf);
                return;
            case WeaponType.taunt: // every pawn flees
                expected = On(s, (x, z) => s.board[x, z].FIGURE == Figure.Pawn);
                Cast(s, spell);
                break;
        }
        // The spells that give the move straight back are checked once it is back; the others hand
        // it to the enemy and were checked before his turn.
        if (spell == WeaponType.rocket || spell == WeaponType.threeRocket || spell == WeaponType.starfall
            || spell == WeaponType.curse || spell == WeaponType.lava || spell == WeaponType.taunt)
            Assert.True(s.UntilHeroMove());
        Struck(before, expected);
        Assert.True(s.UntilHeroMove());
    }

    [Theory]
    [InlineData(WeaponType.support)]
    [InlineData(WeaponType.rage)]
    [InlineData(WeaponType.vampirism)]
    [InlineData(WeaponType.purify)]
    [InlineData(WeaponType.shift)]
    [InlineData(WeaponType.teleport)]
    [InlineData(WeaponType.transmute)]
    public void J23_HelpingSpells(WeaponType spell)
    {
        BattleScene s = Start();
        s.Begin(Figure.Knight);
        foreach ((int x, int z) in new[] { (0, 2), (1, 3), (4, 2), (6, 6) })
            if (s.board[x, z] == null) Put(s, x, z, Figure.Pawn);
        List<EnemyFigure> before = Figures(s);
        PlayerHunter hero = s.hunter;
        switch (spell)
        {
            case WeaponType.support:
                // White towers rush up every lane but the hero's: each clears the traps and gathers the
                // postulates on its way and strikes the first piece within seven rows.
                s.spawner.SetTraps(2, 1, 0);
                TrapEffectManager trap = Traps(s).Last();
                GameObject postulate = UnityEngine.Object.Instantiate(s.postulatePrefab, new Vector3(-3 + 5 * 1.1f, 2f, 1.1f), Quaternion.identity);
                postulate.transform.SetParent(s.deck.transform);
                s.spawner.AddBonusOrTrap(postulate);
                HashSet<EnemyFigure> first = new HashSet<EnemyFigure>();
                for (int x = 0; x < 8; x++)
                    for (int z = 0; z < 8 && x != 2; z++)
                        if (s.board[x, z] != null) { first.Add(s.board[x, z]); break; }
                Cast(s, spell);
                Assert.True(s.UntilHeroMove());
                Struck(before, first);
                Assert.True(trap == null);
                Assert.True(postulate == null);
                Assert.Equal(1, s.targets.POSTULATES);
                break;
            case WeaponType.rage:
                // Each capture keeps the move with the hero: the pawn that would strike him waits.
                EnemyFigure prey = Put(s, 3, 2, Figure.Pawn), striker = Put(s, 4, 3, Figure.Pawn);
                Cast(s, spell);
                Assert.True(s.rage.Get<GameObject>("indicator").activeSelf);
                s.Land(3, 2);
                Assert.True(prey == null);
                while (!s.manager.IS_BLINKING) s.Play(0.02f);
                Assert.Same(striker, s.board[4, 1]);
                Assert.Equal(1.1f, striker.transform.position.z, 3);
                Assert.True(s.rage.RAGE);
                // A hop without a capture ends the rage.
                s.Land(2, 2);
                Assert.True(s.UntilHeroMove());
                Assert.False(s.rage.RAGE);
                Assert.False(s.rage.Get<GameObject>("indicator").activeSelf);
                break;
            case WeaponType.vampirism:
                // Ten bites: each capture restores twice the Vitality; the hero keeps his move.
                Put(s, 3, 2, Figure.Pawn);
                Cast(s, spell);
                Assert.True(s.manager.CAN_ATACK && s.manager.IS_BLINKING);
                Assert.True(s.vampirism.Get<GameObject>("vObj").activeSelf);
                Assert.Equal((10, 2), (s.vampirism.BITE_COUNTER, s.vampirism.V_MULT));
                s.Land(3, 2);
                s.Play(0.6f);
                Assert.Equal(80 - 6 + 1 * 2, hero.ENERGY);
                Assert.Equal(9, s.vampirism.BITE_COUNTER);
                Assert.Equal(0.9f, s.vampirism.Get<Image>("vImage").fillAmount, 2);
                Assert.True(s.UntilHeroMove());
                break;
            case WeaponType.purify:
                // The charged wall sweeps the field clear of traps, eases the danger and lifts the
                // warlocks' silence.
                s.spawner.SetTraps(3, 1, 0);
                s.spawner.SetTraps(6, 5, 1);
                s.spawner.SetTraps(12, 6, 2);
                List<TrapEffectManager> traps = Traps(s);
                s.bossSpamer.SilenceOneWeapon();
                s.bandolier.PURIFY_READY = true;
                int limit = s.spawner.LIMIT;
                Host.Send(s.purifyButton.gameObject, "OnPointerClick");
                Assert.False(s.bandolier.PURIFY_READY);
                Assert.Equal((limit - 3, -1), (s.spawner.LIMIT, s.bossSpamer.SILENCE_INDEX));
                Assert.True(s.UntilHeroMove());
                Assert.All(traps, t => Assert.True(t == null));
                Assert.All(before, f => Assert.True(f != null));
                break;
            case WeaponType.shift:
                // One step aside, where no barricade stands.
                Put(s, 1, 0, Figure.Barricade);
                ShiftController shift = s.controllers.GetComponent<ShiftController>();
                Cast(s, spell);
                Assert.Equal((false, true), (shift.Get<GameObject>("shiftLeftButton").activeSelf, shift.Get<GameObject>("shiftRightButton").activeSelf));
                shift.ActivateShift(true);
                Assert.False(shift.Get<GameObject>("shiftRightButton").activeSelf);
                Assert.True(s.UntilHeroMove());
                Assert.Equal(3, s.player.XPOS);
                Assert.True((new Vector3(0.3f, 1.6f, 0) - s.hero.transform.position).magnitude < 1e-3f);
                break;
            case WeaponType.teleport:
                // Five rows ahead, or nearer before a barricade; the pieces below vanish, the deck follows.
                Put(s, 2, 5, Figure.Barricade);
                Put(s, 5, 1, Figure.Pawn);
                before = Figures(s);
                HashSet<EnemyFigure> below = On(s, (x, z) => z < 4);
                Cast(s, spell);
                s.Play(2.6f);
                Struck(before, below);
                Assert.True(s.UntilHeroMove());
                Assert.Equal(4, s.spawner.TOTAL_NUMBER_OF_SHIFTS);
                Assert.True((new Vector3(-0.8f, 1.6f, 0) - s.hero.transform.position).magnitude < 1e-3f);
                break;
            case WeaponType.transmute:
                // Every barricade turns into a trap on its cell.
                Put(s, 1, 5, Figure.Barricade);
                Put(s, 6, 9, Figure.Barricade);
                before = Figures(s);
                HashSet<EnemyFigure> barricades = On(s, (x, z) => s.board[x, z].FIGURE == Figure.Barricade);
                List<Vector3> cells = barricades.Select(f => new Vector3(f.transform.position.x, 1.495f, f.transform.position.z)).ToList();
                Cast(s, spell);
                Assert.Equal(barricades.Count, s.controllers.GetComponentsInChildren<TransmuteIndicator>().Length);
                Assert.True(s.UntilHeroMove());
                Struck(before, barricades);
                Assert.Equal(cells.OrderBy(v => v.z), Traps(s).Select(t => t.transform.position).OrderBy(v => v.z));
                break;
        }
    }
}
