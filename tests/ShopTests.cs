/*
 * These tests cover the merchant's path from the citadel, scene 5, into the shop, scene 2, and the
 * shop itself. Titles and Citadel build the citadel's menu and the merchant. BuildShop fills the
 * fields with scene 2's objects: two figure sets of six figures each, three tabs, the clan banner
 * and the pawn's voice. J46 walks the tabs, the set image's fade, the close-up, the voices and a
 * purchase. The second test checks the half price that comes with a held domain, and a refusal
 * when glory is short. BuildShop has to run before Shown or any field is used.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : EngineTest
{
    ShopController shop;
    ShopReflector reflector;
    /// <summary>
    /// Judging by J46, tab 0 shows the skyboxes, tab 1 the chessmen and tab 2 the deck carrier.
    /// </summary>
    ShopButton[] tabs = new ShopButton[3];
    ClanBannerButton banner;
    SetController[] sets = new SetController[2];
    /// <summary>
    /// These are the figures of set 0 only, and each one's hisIndex and weaponState equal its
    /// position.
    /// </summary>
    SimpleAmazon[] figures = new SimpleAmazon[6];
    SimplyCry pawnCry;

    /// <summary>A scene's title animation on the object: a pool of letters (symbol prefab) on the canvas.</summary>
    internal static AnimatedTextSimple Titles(GameObject on, Transform canvas)
    {
        // The same prefab fills both entries of prefabSymbol.
        GameObject symbol = Host.Asset("Symbol", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<TMP_Text>();
            go.AddComponent<SymbolAnimated>();
        });
        return on.AddComponent<AnimatedTextSimple>().Set("prefabSymbol", new[] { symbol, symbol }).Set("transformCanvas", canvas);
    }

    /// <summary>Scene 5's merchant: the citadel's menu on "Canvas" and the shop building.</summary>
    static CitadelShop Citadel()
    {
        Host.StartScene(5);
        GameObject canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        GloryReflector glory = SceneKit.Make<GloryReflector>("GloryReflector", canvas.transform).Fill();
        glory.Set("animatedTextSimple", Titles(glory.gameObject, canvas.transform));
        canvas.AddComponent<MainMenu>().Set("curtains", SceneKit.Make<Animator>("Curtains", canvas.transform).gameObject).Set("gloryReflector", glory);
        // The merchant is made outside the canvas; the test clicks it to reach the shop.
        CitadelShop merchant = SceneKit.Make<CitadelShop>("Merchant").Fill();
        canvas.SetActive(true);
        return merchant;
    }

    /// <summary>
    /// Scene 2: the carrier of all figure sets with ShopController and ShopCameraMover, each set
    /// (inactive) holding six figures and its fading image; the player panel, the tabs, the banner.
    /// </summary>
    void BuildShop()
    {
        GameObject canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        reflector = SceneKit.Make<ShopReflector>("ShopReflector", canvas.transform).Fill(6);
        GameObject carrier = new GameObject("AllSets");
        // The carrier stays inactive while its components and sets get their fields, and it is
        // activated last, after the canvas.
        carrier.SetActive(false);
        shop = carrier.AddComponent<ShopController>();
        ShopCameraMover mover = carrier.AddComponent<ShopCameraMover>().Fill(6);
        // Every close-up camera starts off; hovering a figure turns on the camera at that figure's
        // index.
        foreach (GameObject camera in mover.Get<GameObject[]>("figureCameras")) camera.SetActive(false);
        for (int s = 0; s < sets.Length; s++)
        {
            sets[s] = SceneKit.Make<SetController>("Set" + s, carrier.transform);
            sets[s].gameObject.SetActive(false);
            // The set's faded image is its only figuresScripts entry, and J46 watches the alpha of
            // this image.
            Alfacontroller curtain = SceneKit.Make<Image>("Curtain", sets[s]).gameObject.AddComponent<Alfacontroller>();
            sets[s].Set("figuresScripts", new[] { curtain });
            for (int i = 0; i < 6; i++)
            {
                SimpleAmazon figure = SceneKit.Make<Animator>("Figure" + i, sets[s]).gameObject.AddComponent<SimpleAmazon>();
                figure.Set("allSetsGo", carrier).Set("hisIndex", i).Set("weaponState", i);
                if (s == 0) figures[i] = figure;
            }
        }
        // The tabs, the banner and the pawn's voice all point at this controller.
        shop.Set("shopReflector", reflector).Set("sets", sets).Fill(3);
        for (int i = 0; i < 3; i++)
            tabs[i] = SceneKit.Make<ShopButton>("Tab" + i, canvas.transform).Set("shopButIndex", i).Set("shopController", shop).Fill();
        banner = SceneKit.Make<ClanBannerButton>("ClanBanner", canvas.transform).Set("shopController", shop).Fill();
        pawnCry = SceneKit.Make<SimplyCry>("Pawn", canvas.transform).Set("shopController", shop).Set("hisIndex", 5);
        canvas.SetActive(true);
        carrier.SetActive(true);
    }

    /// <summary>
    /// This reads the active state of a GameObject field held by the shop controller, such as a
    /// panel.
    /// </summary>
    bool Shown(string field) => shop.Get<GameObject>(field).activeSelf;

    [Fact]
    public void J46_Shop()
    {
        KeptObjects.Build();
        Host.Frame();
        CitadelShop merchant = Citadel();
        Host.Frame();
        // Clicking the merchant loads scene 2 after about a second.
        Host.Send(merchant.gameObject, "OnMouseDown");
        Host.Run(1.1f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);

        // With 600 glory, buying set 1 for 500 leaves the "100" shown at the end.
        Store.AVAILABLE_GP = 600;
        BuildShop();
        Host.Frame();
        // Opens on the chessmen tab with the serving clan's set.
        Assert.True(Shown("chessmenPanel") && sets[0].gameObject.activeSelf);
        Assert.Equal("Clan " + ChessClansKeeper.instanse.DIC_CLANS[0].clanName, reflector.Get<Text>("activeSetNameText").text);

        Host.Send(tabs[0].gameObject, "OnPointerClick");
        Assert.True(Shown("skyboxesPanel") && shop.Get<GameObject[]>("highlightImages")[0].activeSelf);
        Assert.False(Shown("chessmenPanel") || sets[0].gameObject.activeSelf);
        Host.Send(tabs[2].gameObject, "OnPointerClick");
        Assert.True(Shown("deckCarrier") && !Shown("skyboxesPanel"));
        Host.Send(tabs[1].gameObject, "OnPointerClick");
        Assert.True(sets[0].gameObject.activeSelf && !Shown("deckCarrier"));

        // The set's image (Alfacontroller) shows, holds a second, then fades.
        Image curtain = sets[0].GetComponentInChildren<Image>();
        Host.Run(1.5f);
        Assert.True(curtain.color.a > 0.99f);
        Host.Run(2.5f);
        Assert.True(curtain.color.a < 0.01f);

        // Hovering the queen gives her the close-up; her first click gives her voice.
        GameObject closeUp = shop.GetComponent<ShopCameraMover>().Get<GameObject[]>("figureCameras")[4];
        // Entering and then leaving the queen, figure 4, keeps her close-up on and hides set 0's
        // figures. Her first click sets SEX_INDEX to 1, her second closes the close-up, and the
        // pawn's click sets it back to 0.
        Host.Send(figures[4].gameObject, "OnMouseEnter");
        Host.Send(figures[4].gameObject, "OnMouseExit");
        Assert.True(closeUp.activeSelf && !figures[0].gameObject.activeSelf);
        Host.Send(figures[4].gameObject, "OnMouseDown");
        Assert.Equal(1, Store.SEX_INDEX);
        Host.Send(figures[4].gameObject, "OnMouseDown");
        Assert.True(!closeUp.activeSelf && figures[0].gameObject.activeSelf);
        Host.Send(pawnCry.gameObject, "OnMouseDown");
        Assert.Equal(0, Store.SEX_INDEX);

        // The next clan's set, its banner details, and its summoning for 500 Glory Points.
        shop.ChangeSet(1);
        Assert.True(sets[1].gameObject.activeSelf && !sets[0].gameObject.activeSelf);
        Assert.Equal("Buy for 500", reflector.Get<Text>("selectButtonText").text);
        Host.Send(banner.gameObject, "OnPointerEnter");
        Assert.Contains(ChessClansKeeper.instanse.DIC_CLANS[1].clanName, banner.Get<Text>("clanNameText").text);
        // The purchase saves set 1 as the chosen set, lowers glory to 100 and switches the button
        // to "Select".
        shop.SelectButtonClicked();
        Assert.Equal(1, PlayerPrefs.GetInt("FIGURE_SET_INDEX"));
        Assert.Equal("100", reflector.Get<Text>("unusedGloryValueText").text);
        Assert.StartsWith("Select", reflector.Get<Text>("selectButtonText").text);
    }

    [Fact]
    public void Summoning_HalfPriceWithDomainHeld_RefusedWithoutGlory()
    {
        KeptObjects.Build();
        Host.Frame();
        Store.AVAILABLE_GP = 249;
        Vector2Int domain = ChessClansKeeper.instanse.DIC_CLANS[1].domenCoors;
        // The sector is added with the domain's coordinates swapped, as (y, x).
        Store.instanse.AddOneSector(new Vector2Int(domain.y, domain.x));
        BuildShop();
        Host.Frame();
        // With that domain held, the price shown is 250, half of the 500 seen in J46, so 249 glory
        // is one short. The click changes neither the figure set nor the glory.
        shop.ChangeSet(-1);
        Assert.Equal("Buy for 250", reflector.Get<Text>("selectButtonText").text);
        shop.SelectButtonClicked();
        Assert.Equal(0, Store.FIGURE_SET_INDEX);
        Assert.Equal(249, Store.AVAILABLE_GP);
    }
}
