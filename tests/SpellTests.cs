using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The Tome's spells in the battle (scene 1): casting, the striking and the helping spells.</summary>
public class SpellTests : EngineTest
{
    /// <summary>The pieces standing on the cells that match the rule.</summary>
    static HashSet<EnemyFigure> On(SpellScene sc, Func<int, int, bool> rule)
    {
        HashSet<EnemyFigure> set = new HashSet<EnemyFigure>();
        for (int x = 0; x < 8; x++)
            for (int z = 0; z < sc.board.GetLength(1); z++)
                if (sc.board[x, z] != null && rule(x, z)) set.Add(sc.board[x, z]);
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
        SpellScene sc = SpellScene.Start();
        sc.Begin();
        Bandolier tome = sc.b.bandolier;
        PlayerHunter hero = sc.b.hunter;
        Text[] prices = tome.Get<Text[]>("preparedWeaponPriceText");
        Image[] icons = tome.Get<Image[]>("iconImages");
        sc.Give(WeaponType.rocket);
        sc.Give(WeaponType.starfall);
        Assert.Equal(new[] { "5", "15" }, prices.Take(2).Select(t => t.text));

        // A click on the slot's button: the price is paid, the slot empties and dims, the arrow flies.
        Image button = sc.b.weaponButtons[0].GetComponent<Image>();
        Host.Send(button.gameObject, "OnPointerClick");
        Assert.Equal(80 - 5, hero.ENERGY);
        Assert.Equal(WeaponType.none, tome[0]);
        Assert.Equal("", prices[0].text);
        Assert.Same(Store.instanse.IconSprites[0], icons[0].sprite);
        Assert.Equal(new Color(0.849f, 0.849f, 0.849f, 0.333f), button.color);
        Assert.Single(sc.b.controllers.GetComponentsInChildren<Rocket>());
        Assert.False(sc.manager.CAN_ATACK);
        Assert.True(sc.UntilHeroMove());

        // Key 2 with Vitality only equal to the price: refused, the slot kept, the portrait blinks red.
        hero.CreateFloatingScore(15 - hero.ENERGY, Vector2.zero);
        Image portrait = sc.b.vitality.Get<Image>("vitalityImage");
        Color plain = portrait.color;
        Host.PressKey(KeyCode.Alpha2);
        sc.Play(0.04f);
        Assert.Equal((WeaponType.starfall, 15), (tome[1], hero.ENERGY));
        Assert.True(sc.manager.CAN_ATACK);
        Assert.Equal(Color.red, portrait.color);
        sc.Play(1.3f);
        Assert.Equal(plain, portrait.color);

        // With more, key 2 casts it.
        hero.CreateFloatingScore(80 - 15, Vector2.zero);
        Host.PressKey(KeyCode.Alpha2);
        sc.Play(0.04f);
        Assert.Equal((WeaponType.none, 80 - 15), (tome[1], hero.ENERGY));
        Assert.True(sc.UntilHeroMove());

        // A warlock's spell silences slot 0: its key refuses.
        sc.Give(WeaponType.rage);
        sc.b.bossSpamer.SilenceOneWeapon();
        Assert.True(sc.b.bossSpamer.Get<GameObject[]>("blockators")[0].activeSelf);
        Host.PressKey(KeyCode.Alpha1);
        sc.Play(0.04f);
        Assert.Equal((WeaponType.rage, 80 - 15), (tome[0], hero.ENERGY));
        Assert.True(sc.manager.CAN_ATACK);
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
        SpellScene sc = SpellScene.Start(figureSet);
        sc.Begin();
        // The hero, a knight, stands on column 2 of row 0; a few more pieces join the board.
        foreach ((int x, int z) in new[] { (2, 5), (2, 9), (4, 2), (0, 2), (1, 3), (6, 6) })
            if (sc.board[x, z] == null) sc.Put(x, z, Figure.Pawn);
        List<EnemyFigure> before = sc.Figures();
        HashSet<EnemyFigure> expected = null;
        switch (spell)
        {
            case WeaponType.rocket: // the arrow pierces the hero's column
                expected = On(sc, (x, z) => x == 2);
                sc.Cast(spell);
                break;
            case WeaponType.threeRocket: // and two more pierce the diagonals
                expected = On(sc, (x, z) => Math.Abs(x - 2) == z || x == 2);
                sc.Cast(spell);
                break;
            case WeaponType.jericho: // the arrow bursts at the first piece ahead, and its fragments at theirs
                EnemyFigure first = sc.board[2, 5];
                sc.Cast(spell);
                Assert.True(sc.UntilHeroMove());
                Assert.True(first == null && before.Count(f => f == null) > 1);
                sc.Play(4f);
                // Every arrow has come back to the quiver, once.
                List<Rocket> pool = sc.weapon.Get<List<Rocket>>("sleepingRocketScripts");
                Assert.Equal(pool.Count, pool.Distinct().Count());
                Assert.Empty(sc.b.controllers.GetComponentsInChildren<Rocket>());
                return;
            case WeaponType.starfall: // 35 stars on the cells of the first eight rows, in the first shuffled order
                Vector2[,] layout = sc.Controller<MeteorStorm>().Get<Vector2[,]>("coordinates");
                HashSet<(int, int)> cells = new HashSet<(int, int)>();
                for (int i = 0; i < 35; i++) cells.Add(((int)Math.Round((layout[0, i].x + 3) / 1.1f), (int)Math.Round(layout[0, i].y / 1.1f)));
                expected = On(sc, (x, z) => cells.Contains((x, z)));
                sc.Cast(spell);
                break;
            case WeaponType.grenade: // after the next hop the cells around the hero blow up: 3x3, 5x5 in set 13
                int r = figureSet == 13 ? 2 : 1;
                for (int x = 3 - r; x <= 3 + r; x++)
                    for (int z = 2 - r; z <= 2 + r; z++)
                        if (sc.board[x, z] == null && (x, z) != (3, 2) && (x, z) != (2, 0)) sc.Put(x, z, Figure.Pawn);
                before = sc.Figures();
                expected = On(sc, (x, z) => Math.Abs(x - 3) <= r && Math.Abs(z - 2) <= r);
                sc.Cast(spell);
                Assert.True(sc.b.player.Get<GameObject>("grenadeIndicator").activeSelf);
                sc.Land(3, 2);
                sc.Play(0.02f);
                break;
            case WeaponType.curse: // the chosen piece
                expected = new HashSet<EnemyFigure> { sc.board[6, 6] };
                sc.Cast(spell);
                Assert.True(sc.manager.CURSE_READY);
                Host.Send(sc.board[6, 6].gameObject, "OnMouseDown");
                break;
            case WeaponType.respect: // after the next hop the rows behind, under and ahead of the hero leave the board
                expected = On(sc, (x, z) => z >= 1 && z <= 3);
                sc.Cast(spell);
                sc.Land(3, 2);
                sc.Play(1.22f);
                break;
            case WeaponType.lava: // the cells of the other colour than the hero's, sixteen rows
                expected = On(sc, (x, z) => (x + z) % 2 == 1 && z < 16);
                sc.Cast(spell);
                break;
            case WeaponType.moses: // the edge columns leave, the rest step aside from the middle; not the hero's row
                EnemyFigure[,] was = (EnemyFigure[,])sc.board.Clone();
                expected = On(sc, (x, z) => (x == 0 || x == 7) && z > 0);
                sc.Cast(spell);
                sc.Play(1.1f);
                for (int x = 1; x < 7; x++)
                    for (int z = 1; z < 22; z++)
                        if (was[x, z] != null)
                        {
                            int to = x < 4 ? x - 1 : x + 1;
                            Assert.Same(was[x, z], sc.board[to, z]);
                            Assert.Equal(-3 + to * 1.1f, was[x, z].transform.position.x, 3);
                        }
                break;
            case WeaponType.oHara: // a grenade thrown at a piece in front of the hero blows up 3x3 around it
                sc.Cast(spell);
                Vector2Int target = sc.Controller<PrivateOHara>().Get<Vector2Int>("targetPos");
                Assert.True(target.x >= 1 && target.x <= 6 && target.y >= 3 && target.y <= 4 && sc.board[target.x, target.y] != null);
                expected = On(sc, (x, z) => Math.Abs(x - target.x) <= 1 && Math.Abs(z - target.y) <= 1);
                OHaraGrenade grenade = sc.Controller<PrivateOHara>().Get<OHaraGrenade>("oHaraGrenade");
                while (grenade.gameObject.activeSelf) sc.Play(0.02f);
                sc.Play(0.02f);
                break;
            case WeaponType.rays: // two aimed rays send spheres bouncing between the walls through a row of pieces
                for (int x = 0; x < 8; x++)
                    if (sc.board[x, 7] == null) sc.Put(x, 7, Figure.Pawn);
                HashSet<EnemyFigure> row = On(sc, (x, z) => z == 7);
                RaysController rays = sc.Controller<RaysController>();
                sc.Cast(spell);
                Assert.True(rays.Get<GameObject>("LaunchRayButton").activeSelf);
                sc.Play(0.5f);
                Host.PressKey(KeyCode.Space);
                sc.Play(0.1f);
                Assert.False(rays.Get<GameObject>("raysCarrier").activeSelf);
                Assert.True(sc.UntilHeroMove());
                Assert.True(row.Count(f => f == null) >= 2);
                RayRotation[] rotations = rays.Get<RayRotation[]>("rayRotations");
                RayOfHopeSphere[] spheres = rays.Get<RayOfHopeSphere[]>("rayOfHopeSpheres");
                for (int i = 0; i < 2; i++) Assert.Same(rotations[i].transform, spheres[i].transform.parent);
                return;
            case WeaponType.lightBall: // a ball of lightning bounces over the field, striking what it meets
                sc.Cast(spell);
                Assert.True(sc.UntilHeroMove());
                Assert.True(before.Count(f => f == null) > 0);
                Assert.False(sc.b.ballLightning.activeSelf);
                Assert.False(sc.b.ballLightning.transform.Find("InvisibleWalls").gameObject.activeSelf);
                return;
            case WeaponType.taunt: // every pawn flees
                expected = On(sc, (x, z) => sc.board[x, z].FIGURE == Figure.Pawn);
                sc.Cast(spell);
                break;
        }
        // The spells that give the move straight back are checked once it is back; the others hand
        // it to the enemy and were checked before his turn.
        if (spell == WeaponType.rocket || spell == WeaponType.threeRocket || spell == WeaponType.starfall
            || spell == WeaponType.curse || spell == WeaponType.lava || spell == WeaponType.taunt)
            Assert.True(sc.UntilHeroMove());
        Struck(before, expected);
        Assert.True(sc.UntilHeroMove());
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
        SpellScene sc = SpellScene.Start();
        sc.Begin();
        foreach ((int x, int z) in new[] { (0, 2), (1, 3), (4, 2), (6, 6) })
            if (sc.board[x, z] == null) sc.Put(x, z, Figure.Pawn);
        List<EnemyFigure> before = sc.Figures();
        PlayerHunter hero = sc.b.hunter;
        switch (spell)
        {
            case WeaponType.support:
                // White towers rush up every lane but the hero's: each clears the traps and gathers the
                // postulates on its way and strikes the first piece within seven rows.
                sc.spawner.SetTraps(2, 1, 0);
                TrapEffectManager trap = sc.Traps().Last();
                GameObject postulate = UnityEngine.Object.Instantiate(sc.b.postulatePrefab, new Vector3(-3 + 5 * 1.1f, 2f, 1.1f), Quaternion.identity);
                postulate.transform.SetParent(sc.b.deck.transform);
                sc.spawner.AddBonusOrTrap(postulate);
                HashSet<EnemyFigure> first = new HashSet<EnemyFigure>();
                for (int x = 0; x < 8; x++)
                    for (int z = 0; z < 8 && x != 2; z++)
                        if (sc.board[x, z] != null) { first.Add(sc.board[x, z]); break; }
                sc.Cast(spell);
                Assert.True(sc.UntilHeroMove());
                Struck(before, first);
                Assert.True(trap == null);
                Assert.True(postulate == null);
                Assert.Equal(1, sc.b.targets.POSTULATES);
                break;
            case WeaponType.rage:
                // Each capture keeps the move with the hero: the pawn that would strike him waits.
                EnemyFigure prey = sc.Put(3, 2, Figure.Pawn), striker = sc.Put(4, 3, Figure.Pawn);
                sc.Cast(spell);
                Assert.True(sc.b.rage.Get<GameObject>("indicator").activeSelf);
                sc.Land(3, 2);
                Assert.True(prey == null);
                while (!sc.manager.IS_BLINKING) sc.Play(0.02f);
                Assert.Same(striker, sc.board[4, 1]);
                Assert.Equal(1.1f, striker.transform.position.z, 3);
                Assert.True(sc.b.rage.RAGE);
                // A hop without a capture ends the rage.
                sc.Land(2, 2);
                Assert.True(sc.UntilHeroMove());
                Assert.False(sc.b.rage.RAGE);
                Assert.False(sc.b.rage.Get<GameObject>("indicator").activeSelf);
                break;
            case WeaponType.vampirism:
                // Ten bites: each capture restores twice the Vitality; the hero keeps his move.
                sc.Put(3, 2, Figure.Pawn);
                sc.Cast(spell);
                Assert.True(sc.manager.CAN_ATACK && sc.manager.IS_BLINKING);
                Assert.True(sc.b.vampirism.Get<GameObject>("vObj").activeSelf);
                Assert.Equal((10, 2), (sc.b.vampirism.BITE_COUNTER, sc.b.vampirism.V_MULT));
                sc.Land(3, 2);
                sc.Play(0.6f);
                Assert.Equal(80 - 6 + 1 * 2, hero.ENERGY);
                Assert.Equal(9, sc.b.vampirism.BITE_COUNTER);
                Assert.Equal(0.9f, sc.b.vampirism.Get<Image>("vImage").fillAmount, 2);
                Assert.True(sc.UntilHeroMove());
                break;
            case WeaponType.purify:
                // The charged wall sweeps the field clear of traps, eases the danger and lifts the
                // warlocks' silence.
                sc.spawner.SetTraps(3, 1, 0);
                sc.spawner.SetTraps(6, 5, 1);
                sc.spawner.SetTraps(12, 6, 2);
                List<TrapEffectManager> traps = sc.Traps();
                sc.b.bossSpamer.SilenceOneWeapon();
                sc.b.bandolier.PURIFY_READY = true;
                int limit = sc.spawner.LIMIT;
                Host.Send(sc.purifyButton.gameObject, "OnPointerClick");
                Assert.False(sc.b.bandolier.PURIFY_READY);
                Assert.Equal((limit - 3, -1), (sc.spawner.LIMIT, sc.b.bossSpamer.SILENCE_INDEX));
                Assert.True(sc.UntilHeroMove());
                Assert.All(traps, t => Assert.True(t == null));
                Assert.All(before, f => Assert.True(f != null));
                break;
            case WeaponType.shift:
                // One step aside, where no barricade stands.
                sc.Put(1, 0, Figure.Barricade);
                ShiftController shift = sc.Controller<ShiftController>();
                sc.Cast(spell);
                Assert.Equal((false, true), (shift.Get<GameObject>("shiftLeftButton").activeSelf, shift.Get<GameObject>("shiftRightButton").activeSelf));
                shift.ActivateShift(true);
                Assert.False(shift.Get<GameObject>("shiftRightButton").activeSelf);
                Assert.True(sc.UntilHeroMove());
                Assert.Equal(3, sc.b.player.XPOS);
                Assert.True((new Vector3(0.3f, 1.6f, 0) - sc.b.hero.transform.position).magnitude < 1e-3f);
                break;
            case WeaponType.teleport:
                // Five rows ahead, or nearer before a barricade; the pieces below vanish, the deck follows.
                sc.Put(2, 5, Figure.Barricade);
                sc.Put(5, 1, Figure.Pawn);
                before = sc.Figures();
                HashSet<EnemyFigure> below = On(sc, (x, z) => z < 4);
                sc.Cast(spell);
                sc.Play(2.6f);
                Struck(before, below);
                Assert.True(sc.UntilHeroMove());
                Assert.Equal(4, sc.spawner.TOTAL_NUMBER_OF_SHIFTS);
                Assert.True((new Vector3(-0.8f, 1.6f, 0) - sc.b.hero.transform.position).magnitude < 1e-3f);
                break;
            case WeaponType.transmute:
                // Every barricade turns into a trap on its cell.
                sc.Put(1, 5, Figure.Barricade);
                sc.Put(6, 9, Figure.Barricade);
                before = sc.Figures();
                HashSet<EnemyFigure> barricades = On(sc, (x, z) => sc.board[x, z].FIGURE == Figure.Barricade);
                List<Vector3> cells = barricades.Select(f => new Vector3(f.transform.position.x, 1.495f, f.transform.position.z)).ToList();
                sc.Cast(spell);
                Assert.Equal(barricades.Count, sc.b.controllers.GetComponentsInChildren<TransmuteIndicator>().Length);
                Assert.True(sc.UntilHeroMove());
                Struck(before, barricades);
                Assert.Equal(cells.OrderBy(v => v.z), sc.Traps().Select(t => t.transform.position).OrderBy(v => v.z));
                break;
        }
    }
}
