/*
 * Drives the campaign map through MapScene. StartMap builds the scene, hands the listed cells to
 * the player by writing 0 into Store's row-first owner grid, then runs one frame. Click sends a
 * mouse-down to a sector and waits 0.6 seconds. The tests read results from the reflector's labels
 * and panels, from Store, ChessClansKeeper and SturmModificator, and they catch scene loads
 * through Host.sceneLoaded. The last test builds the scene 7 result screen instead and checks that
 * it returns to scene 6 between 5.4 and 5.6 seconds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The campaign map (scene 6) and the lesser battle's result (scene 7).</summary>
public class MapTests : EngineTest
{
    MapScene scene;

    Text Label(string field) => scene.reflector.Get<Text>(field);
    GameObject Panel(string field) => scene.reflector.Get<GameObject>(field);

    /// <summary>Builds the map with the player holding the given cells (column, row) besides the new game's.</summary>
    void StartMap(params (int x, int y)[] own)
    {
        scene = MapScene.Build();
        // Ownership is written before the first frame, while no sector has been built yet. owner
        // is [row, column], so (x, y) goes to owner[y, x].
        foreach ((int x, int y) in own) Store.instanse.owner[y, x] = 0;
        Host.Frame();
    }

    void Click(int x, int y)
    {
        Host.Send(scene.Sector(x, y).gameObject, "OnMouseDown");
        Host.Run(0.6f);
    }

    [Fact]
    public void J35_MapBoard()
    {
        StartMap((12, 8));
        int[,] heights = scene.field.heights;
        int[,] owner = Store.instanse.owner;
        foreach (Vector2Int d in ChessClansKeeper.instanse.DIC_DOMAINS.Keys) Assert.Equal(3, heights[d.y, d.x]);

        var sectors = scene.Sectors();
        int whiteDomains = 0;
        // The grid is 47 rows by 20 columns, and height 4 marks a cell with no sector. Each
        // sector's sprite comes from its owner's set at the height's index, with height 9 using
        // index 4.
        for (int y = 0; y < 47; y++)
            for (int x = 0; x < 20; x++)
            {
                Assert.Equal(heights[y, x] != 4, sectors.TryGetValue(new Vector2Int(x, y), out BlockHighlight sector));
                if (sector == null) continue;
                Sprite[] sprites = owner[y, x] == 0 ? scene.whiteSprites : scene.blackSprites;
                Assert.Same(sprites[heights[y, x] == 9 ? 4 : heights[y, x]], sector.GetComponent<SpriteRenderer>().sprite);
                // White domains are height-3 cells held by the player. The black count is 23 minus
                // that, matching the 23 heralds.
                if (heights[y, x] == 3 && owner[y, x] == 0) whiteDomains++;
            }
        Assert.Equal(whiteDomains.ToString(), Label("whiteHeightsText").text);
        Assert.Equal((23 - whiteDomains).ToString(), Label("blackHeightsText").text);
        Assert.Equal("Heights: ", Label("heightsNameText").text);

        // The player's obelisk is ready and shows its mark; an enemy domain's does not.
        Assert.True(scene.Sector(12, 8).Get<GameObject>("readyIndicator").activeSelf);
        Assert.False(scene.Sector(6, 9).Get<GameObject>("readyIndicator").activeSelf);
        // Heralds: the clan's banner over a free domain, the red flag over a held one.
        HeraldMap[] heralds = MapTile.all.Select(t => t.GetComponent<HeraldMap>()).Where(h => h != null).ToArray();
        Assert.Equal(23, heralds.Length);
        Assert.Contains(heralds, h => h.Get<SpriteRenderer>("spriteRendererFlag").sprite == ChessClansKeeper.GetClanBanner(1));
        Assert.Contains(heralds, h => h.Get<SpriteRenderer>("spriteRendererFlag").sprite == ChessClansKeeper.GetRedFlag());
        // Sea cell (8, 37) raises waves 1, 2 and 3 of its table entry.
        WaveController sea = MapTile.all.Select(t => t.GetComponent<WaveController>())
            .First(w => w != null && w.transform.position == new Vector3(-8.5f + 8 + 0.5f, 5.25f - 0.25f * 37, 0));
        Assert.Equal(new[] { false, true, true, true, false }, sea.Get<SpriteRenderer[]>("spriteRenderers").Take(5).Select(r => r.gameObject.activeSelf));
    }

    [Fact]
    public void J36_SectorPanel()
    {
        // Holding (10, 5) and (11, 5) puts the enemy sector (12, 6) next to the player, so its
        // panel offers capture.
        StartMap((10, 5), (11, 5));
        Store.REVEALED_MODIFICATIONS[4] = Store.REVEALED_MODIFICATIONS[5] = true;
        BlockHighlight enemy = scene.Sector(12, 6);
        SpriteRenderer sprite = enemy.GetComponent<SpriteRenderer>();

        // Hovering swaps the sector to the white sprite of its height, index 1, and shows its
        // coordinates. Leaving restores the black one.
        Host.Send(enemy.gameObject, "OnMouseEnter");
        Assert.Equal("x = 12 y = 6", Label("coorText").text);
        Assert.Same(scene.whiteSprites[1], sprite.sprite);
        Host.Send(enemy.gameObject, "OnMouseExit");
        Assert.Same(scene.blackSprites[1], sprite.sprite);

        Click(12, 6);
        Assert.True(scene.reflector.PanelActive);
        Assert.True(Panel("panel").activeSelf);
        Assert.Equal("Owner: Kingdom Blackwoods", Label("ownerNameText").text);
        Assert.Equal("Wasteland", Label("buildingNameText").text);
        Assert.Equal("Danger Level: 2", Label("dangerLevelText").text);
        Assert.Equal("Goal to pass 175 lines", Label("counterText").text);
        Assert.Equal(new[] { WeaponType.modeAcid, WeaponType.modeSpecial }, SturmModificator.SELECTED_MODE.OrderBy(m => m));
        Assert.True(SturmModificator.ACID && SturmModificator.SPECIALIST);
        var icons = scene.reflector.Get<List<BlessingInterface>>("modeIcons");
        Assert.Equal(new[] { true, true, false, false }, icons.Select(i => i.gameObject.activeSelf));
        Assert.True(Panel("capButton").activeSelf);
        Assert.False(Panel("useButton").activeSelf);

        // Hovering another sector is ignored while the panel is open.
        Host.Send(scene.Sector(11, 5).gameObject, "OnMouseEnter");
        Assert.Equal("x = 12 y = 6", Label("coorText").text);
        scene.reflector.ClosePanel();
        Assert.False(Panel("panel").activeSelf);

        // On the player's own castle the panel offers use instead of capture and clears the
        // modifiers: ACID is false and no icon shows.
        Click(10, 5);
        Assert.Equal("Owner: Kingdom Whitehills", Label("ownerNameText").text);
        Assert.StartsWith("Castle ", Label("buildingNameText").text);
        Assert.Equal("Inhabitants clan " + ChessClansKeeper.instanse.DIC_CLANS[0].clanName, Label("sectorClanNameText").text);
        Assert.False(SturmModificator.ACID);
        Assert.Equal(new[] { false, false, false, false }, icons.Select(i => i.gameObject.activeSelf));
        Assert.True(Panel("useButton").activeSelf);
        Assert.False(Panel("capButton").activeSelf);

        // (14, 6) touches the player's rows only across the sea: no capture.
        scene.reflector.ClosePanel();
        Click(14, 6);
        Assert.Equal("Owner: Kingdom Blackwoods", Label("ownerNameText").text);
        Assert.False(Panel("capButton").activeSelf);
    }

    [Fact]
    public void J37_CaptureSector()
    {
        StartMap((11, 5));
        // loaded stays null until Host.sceneLoaded reports a build index.
        int? loaded = null;
        Host.sceneLoaded += i => loaded = i;
        Host.Send(scene.Sector(12, 6).gameObject, "OnMouseDown");
        scene.menu.DelayedStart();  // the same click reaches the capture button: ignored
        Host.Run(1.2f);
        Assert.Null(loaded);

        // A second call, after the click has passed, stores level 0, the sector's deadline of 175
        // and (12, 6) as TARGET_COORS, then loads scene 3.
        scene.menu.DelayedStart();
        Assert.Equal(0, Store.CURRENT_LEVEL);
        Assert.Equal(175, Store.DEADLINE);
        Assert.Equal(new Vector2(12, 6), Store.TARGET_COORS);
        Host.Run(1.1f);
        Assert.Equal(3, loaded);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void J38_UseBuilding()
    {
        // Four held cells: castles at (10, 5) and (17, 5), the obelisk at (12, 8) and the academy
        // at (6, 9).
        StartMap((10, 5), (17, 5), (12, 8), (6, 9));
        int? loaded = null;
        Host.sceneLoaded += i => loaded = i;

        Click(12, 8);  // obelisk: glory, shown when the floating text lands
        scene.reflector.UseBonus();
        // Glory lands in AVAILABLE_GP between 50 and 80 at once, and the domain cools for 3
        // battles. The label is read only after 3.2 seconds, because it updates when the floating
        // text lands.
        Assert.InRange(Store.AVAILABLE_GP, 50, 80);
        Assert.Equal(3, ChessClansKeeper.instanse.DIC_DOMAINS[new Vector2Int(12, 8)].turnsLeft);
        Assert.False(scene.Sector(12, 8).Get<GameObject>("readyIndicator").activeSelf);
        Assert.False(Panel("panel").activeSelf);
        Host.Run(3.2f);
        Assert.Equal(Store.AVAILABLE_GP.ToString(), Label("unusedGloryValueText").text);

        Click(6, 9);  // academy: postulates
        scene.reflector.UseBonus();
        Assert.InRange(Store.POSTULATES, 1, 5);

        Click(12, 8);  // cooling down: no use
        Assert.False(Panel("useButton").activeSelf);
        Assert.Equal("Remaining battles before the bonus 3", Label("counterText").text);
        scene.reflector.ClosePanel();

        // With one bad hunt owed, using a castle clears it and loads no scene.
        Store.BAD_LUCK_ON_HUNT = 1;
        Click(10, 5);  // castle: the Copycat pays for a bad hunt
        scene.reflector.UseBonus();
        Assert.Equal(0, Store.BAD_LUCK_ON_HUNT);
        Host.Run(1.2f);
        Assert.Null(loaded);

        // At an effectiveness of 1 the Copycat's attack is expected to win: LESSER_WIN, one more
        // held cell, a cooldown of 3 and scene 7 after 1.1 seconds.
        Store.COPYCAT_EFFECTIVNESS[0] = 1;
        int own = Store.instanse.owner.Cast<int>().Count(o => o == 0);
        Click(17, 5);  // castle: the Copycat takes a sector
        scene.reflector.UseBonus();
        Assert.True(Store.LESSER_WIN);
        Assert.Equal(own + 1, Store.instanse.owner.Cast<int>().Count(o => o == 0));
        Assert.Equal(3, ChessClansKeeper.instanse.DIC_DOMAINS[new Vector2Int(17, 5)].turnsLeft);
        Host.Run(1.1f);
        Assert.Equal(7, loaded);
    }

    [Fact]
    public void J39_CopycatPanel()
    {
        scene = MapScene.Build();
        Store.TEMPLES[(int)Job.Copycat] = 2;
        Store.COPYCAT_EFFECTIVNESS[0] = 0.05f;
        Store.COPYCAT_EFFECTIVNESS[1] = 0.1f;
        Host.Frame();
        CopycatIndicatorPanel panel = scene.copycat;
        // The total is story 10% + hunt 5% + inn 40% = 55%, where two Copycat temples yield the
        // inn's 40%. The hunt bar fills to 1 - 0.1 / 0.55 ≈ 0.818 and the inn bar to 0.4 / 0.55 ≈
        // 0.727, both checked to three decimals.
        Assert.Equal("55%", panel.Get<Text>("overallShortText").text);
        Assert.Equal("Copycat Attack Success Chance: 55%", Label("copycatEffectivnesText").text);
        Assert.Equal(1 - 0.1f / 0.55f, panel.Get<Image>("huntEffectivnessImage").fillAmount, 3);
        Assert.Equal(0.4f / 0.55f, panel.Get<Image>("innEffectivnessImage").fillAmount, 3);
        Assert.Equal(new[] { "10%", "5%", "40%" }, new[] { "story", "hunt", "inn" }.Select(n => panel.Get<Text>(n + "EffectivnessValueText").text));

        GameObject hint = panel.Get<GameObject>("hintPanel");
        // The hint panel follows the pointer: it shows on enter and hides on exit.
        Host.Send(panel.gameObject, "OnPointerEnter");
        Assert.True(hint.activeSelf);
        Host.Send(panel.gameObject, "OnPointerExit");
        Assert.False(hint.activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void J40_LesserBattleResult(bool win)
    {
        LesserBattle battle = MapScene.BuildLesserBattle();
        // LESSER_WIN chooses the summary, situation 0 or 1, and the defeat skybox on a loss. The
        // return to scene 6 falls between 5.4 and 5.6 seconds.
        Store.LESSER_WIN = win;
        int? loaded = null;
        Host.sceneLoaded += i => loaded = i;
        Host.Frame();
        Assert.StartsWith(win ? "The Copycat overcame" : "The Copycat could not", battle.Get<Text>("summuryText").text);
        Assert.True(battle.Get<GameObject[]>("situations")[win ? 0 : 1].activeSelf);
        Assert.Equal(!win, RenderSettings.skybox == battle.Get<Material>("defeatMaterial"));
        Host.Run(5.4f);
        Assert.Null(loaded);
        Host.Run(0.2f);
        Assert.Equal(6, loaded);
    }
}
