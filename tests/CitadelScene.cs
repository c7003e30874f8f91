/*
 * Builds the citadel scene for the tests on top of the kept objects and returns a handle whose
 * fields point at the parts the tests drive and check. Every part is made under a Canvas that
 * stays inactive until the last step, so all references are set through Set and Fill before any of
 * these components wakes. Their Start has not run when Build returns, which is why tests change
 * the Store between Build and the first Host.Frame. Parts are made in dependency order: curtains,
 * advisor, glory panel and settings first, then camera mover and temple name, and last the citadel
 * object whose fields point at all of them.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 5, the citadel, as the scene file builds it on top of the kept objects: the citadel object
/// (CitadelController, BlessingReflectorCitadel, RuinsController, StoryTeller), the 13 temples with
/// their hover name and camera flight, the level squares, the tower's blessing icons, the story
/// panel, the glory panel with the menu and curtains, the settings menu, the advisor and the
/// day/night lights. Nothing has started yet: the caller may change the Store first. The labels that
/// scripts look up at Start (the temple hint, the story and tower buttons) sit on objects the scene
/// leaves active.
/// </summary>
public class CitadelScene
{
    /// <summary>
    /// citadel, story and tower are components on the same Citadel object; its RuinsController is
    /// not kept here, and tests reach it through GetComponent.
    /// </summary>
    public CitadelController citadel;
    public StoryTeller story;
    public BlessingReflectorCitadel tower;
    public GloryReflector glory;
    public CameraMover cameraMover;
    public SettingsMenuController settings;
    public DayNightController dayNight;
    public Advisor advisor;
    public Animator curtains;
    public GameObject storyPanel, summonParticles, blessingBlock;
    /// <summary>
    /// One slot per temple, filled by the loop in Build; the 13 matches the count passed to Fill
    /// for the camera mover, temple name, ruins and story.
    /// </summary>
    public Temple[] temples = new Temple[13];
    public TempleNameController templeName;
    /// <summary>
    /// Six squares, the same objects as the Images in the citadel's squareImages; each one's
    /// imageNumber is its index.
    /// </summary>
    public TempleLevelImage[] levelImages = new TempleLevelImage[6];
    /// <summary>
    /// Three icons under the blessing block, handed to the tower as one array.
    /// </summary>
    public BlessingIconCitadel[] blessingIcons = new BlessingIconCitadel[3];

    /// <summary>A UI object with a RectTransform and the component.</summary>
    static T UI<T>(string name, Component parent) where T : Component =>
        SceneKit.Make<RectTransform>(name, parent).gameObject.AddComponent<T>();

    /// <summary>A button object with its label below it.</summary>
    static GameObject Labelled(string name, Component parent)
    {
        Button button = UI<Button>(name, parent);
        // The Text child is what tests read with GetComponentInChildren, as for the tower's resume
        // button.
        UI<Text>("Label", button);
        return button.gameObject;
    }

    /// <summary>The settings menu's three sliders call its volume methods, as the scene files wire them.</summary>
    public static void WireVolumes(SettingsMenuController menu)
    {
        // Each slider's onValueChanged gets the menu's own method as a listener; Build calls this
        // after Fill, when the slider fields can be read through Get.
        menu.Get<Slider>("masterSlider").onValueChanged.AddListener(menu.ChangeMasterVolume);
        menu.Get<Slider>("musicSlider").onValueChanged.AddListener(menu.ChangeMusicVolume);
        menu.Get<Slider>("soundSlider").onValueChanged.AddListener(menu.ChangeSoundVolume);
    }

    public static CitadelScene Build()
    {
        // The kept objects and the scene number come first, before any object of this scene
        // exists.
        KeptObjects.Build();
        Host.StartScene(5);
        CitadelScene s = new CitadelScene();
        GameObject canvas = new GameObject("Canvas");
        // Unity runs no Awake or OnEnable on objects in an inactive hierarchy, so nothing below
        // wakes while its fields are still unset.
        canvas.SetActive(false);

        s.curtains = SceneKit.Make<Animator>("Curtains", canvas.transform);
        s.advisor = UI<AdvisorCitadel>("Advisor", canvas.transform);
        // The advisor is filled first, because the glory reflector and the settings menu both take
        // it.
        s.advisor.Set("advisorIndex", 1).Set("numberOfStartTips", 3).Fill();

        // One prefab, with a TMP_Text and a SymbolAnimated, fills both entries of prefabSymbol;
        // J45 reads the texts of these symbols under the canvas.
        GameObject symbol = Host.Asset("Symbol", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<TMP_Text>();
            go.AddComponent<SymbolAnimated>();
        });
        AnimatedTextSimple animatedText = SceneKit.Make<AnimatedTextSimple>("AnimatedText", canvas.transform)
            .Set("prefabSymbol", new[] { symbol, symbol }).Set("transformCanvas", canvas.transform);
        s.glory = SceneKit.Make<GloryReflector>("GloryReflector", canvas.transform)
            .Set("advisor", s.advisor).Set("animatedTextSimple", animatedText).Fill();
        // The statistics carrier starts hidden, the state ChangeStatisticsStatus toggles from in
        // J45.
        s.glory.Get<GameObject>("statisticsCarrier").SetActive(false);
        SceneKit.Make<MainMenu>("MainMenu", canvas.transform).Set("curtains", s.curtains.gameObject).Set("gloryReflector", s.glory);

        s.settings = SceneKit.Make<SettingsMenuController>("SettingsMenu", canvas.transform)
            .Set("advisor", s.advisor).Set("animCurtains", s.curtains).Set("gloryReflector", s.glory).Fill();
        WireVolumes(s.settings);
        s.settings.Get<GameObject>("settingsMenu").SetActive(false);

        s.cameraMover = SceneKit.Make<CameraMover>("CameraMover", canvas.transform)
            .Set("cameraTransform", Camera.main.transform).Fill(13);
        // Utils is added after Fill and set separately.
        s.cameraMover.Set("utils", s.cameraMover.gameObject.AddComponent<Utils>());
        s.cameraMover.Get<GameObject>("infoPanel").SetActive(false);
        foreach (GameObject decor in s.cameraMover.Get<GameObject[]>("auxilaryDecorCarriers")) decor.SetActive(false);
        // The decor carriers and the mover object start inactive; J41 checks that after a 1.6 s
        // flight carrier 4 is shown and the mover object is inactive again.
        s.cameraMover.gameObject.SetActive(false);

        s.templeName = SceneKit.Make<TempleNameController>("TempleName", canvas.transform)
            .Set("templeNameGo", SceneKit.Make<RectTransform>("TempleNamePopup", canvas.transform).gameObject).Fill(13);
        foreach (GameObject back in s.templeName.Get<GameObject[]>("backgroundImages")) back.SetActive(false);
        // The popup and its backgrounds start hidden; hovering a temple shows the popup.
        s.templeName.Get<GameObject>("templeNameGo").SetActive(false);

        GameObject citadelObject = new GameObject("Citadel");
        citadelObject.transform.SetParent(canvas.transform);
        s.citadel = citadelObject.AddComponent<CitadelController>();
        s.tower = citadelObject.AddComponent<BlessingReflectorCitadel>();
        RuinsController ruins = citadelObject.AddComponent<RuinsController>();
        s.story = citadelObject.AddComponent<StoryTeller>();

        for (int i = 0; i < 13; i++)
        {
            s.temples[i] = SceneKit.Make<Temple>("Temple" + i, canvas.transform)
                .Set("templeNumber", i).Set("citadelController", s.citadel).Set("cameraMover", s.cameraMover)
                .Set("templeNameController", s.templeName).Fill(2);
            // Temple i stands at x = i, so Temple4 sits at (4, 0, 5).
            s.temples[i].transform.position = new Vector3(i, 0, 5);
            // Extra lights start off; hovering a temple turns its first one on.
            foreach (GameObject light in s.temples[i].Get<GameObject[]>("additionalLights")) light.SetActive(false);
        }
        ruins.Fill(13);
        // The built temples start hidden, so an upgrade shows just the one of the upgraded ruin.
        foreach (GameObject built in ruins.Get<GameObject[]>("builtTemples")) built.SetActive(false);

        s.blessingBlock = new GameObject("BlessingBlock");
        s.blessingBlock.transform.SetParent(canvas.transform);
        for (int i = 0; i < 3; i++) s.blessingIcons[i] = UI<BlessingIconCitadel>("BlessingIcon" + i, s.blessingBlock.transform).Fill(2);
        // The tower takes the block, the three icons and a labelled resume button; the block is
        // hidden right after and shown by upgrading temple 12 in J44.
        s.tower.Set("blessingBlock", s.blessingBlock).Set("blessingIconCitadels", s.blessingIcons)
            .Set("resumeButton", Labelled("TowerResume", canvas.transform)).Fill();
        s.blessingBlock.SetActive(false);

        GameObject templeHint = UI<Image>("TempleHint", canvas.transform).gameObject;
        // The hint's Text child is read in J41 through GetComponentInChildren.
        UI<Text>("HintText", templeHint.transform);
        GameObject squares = new GameObject("Squares");
        squares.transform.SetParent(canvas.transform);
        // This one array goes to the citadel as squareImages, and its Images also carry the
        // TempleLevelImage components.
        Image[] squareImages = new Image[6];
        for (int i = 0; i < 6; i++)
        {
            squareImages[i] = UI<Image>("Square" + i, squares.transform);
            s.levelImages[i] = squareImages[i].gameObject.AddComponent<TempleLevelImage>().Set("citadelController", s.citadel).Set("imageNumber", i);
        }

        s.storyPanel = UI<Image>("StoryPanel", canvas.transform).gameObject;
        // The citadel is wired last because it takes the temples, glory panel, camera mover, hint,
        // squares and story panel made above.
        s.citadel.Set("gloryReflector", s.glory).Set("temples", s.temples).Set("cameraMover", s.cameraMover)
            .Set("templeHint", templeHint).Set("hintImageCarrier", squares).Set("squareImages", squareImages)
            .Set("dialogeWindowGo", s.storyPanel).Fill(3);
        // summonParticleGO is kept in summonParticles after being hidden here, so J43 can see it
        // turned on.
        foreach (string hidden in new[] { "upgradeButton", "enterTempleButton", "sabotageInvite", "summonParticleGO" })
            s.citadel.Get<GameObject>(hidden).SetActive(false);
        // Only the third sabotage answer is hidden; J42 expects it shown and the first hidden
        // after CalculateLosses.
        s.citadel.Get<GameObject[]>("sabotageButtons")[2].SetActive(false);
        squares.SetActive(false);
        s.summonParticles = s.citadel.Get<GameObject>("summonParticleGO");

        AssistantDefinition[] assistants = new AssistantDefinition[5];
        int[] nativeClans = { 3, 9, 8, 1, 2 };
        // Each of the five definitions gets only a native clan index; every other field keeps its
        // default.
        for (int i = 0; i < 5; i++) assistants[i] = new AssistantDefinition { nativeClanIndex = nativeClans[i] };
        // Both photos and the Next and Resume buttons are children of the story panel, so hiding
        // the panel hides them too.
        s.story.Set("assistantDefinitions", assistants).Set("storyPanel", s.storyPanel).Set("gloryReflector", s.glory)
            .Set("assistantPhotoImage", UI<Image>("AssistantPhoto", s.storyPanel.transform))
            .Set("rullerPhotoImage", UI<Image>("RullerPhoto", s.storyPanel.transform))
            .Set("nextButtonGo", Labelled("Next", s.storyPanel.transform)).Set("resumeButtonGo", Labelled("Resume", s.storyPanel.transform))
            .Fill(13);
        // The reference block starts hidden; J43 sees it shown when a battle modifier is revealed.
        s.story.Get<GameObject>("refrenceBlockGo").SetActive(false);

        GameObject sun = new GameObject("DirectionalLight");
        sun.AddComponent<Light>();
        s.dayNight = SceneKit.Make<DayNightController>("DayNight", canvas.transform)
            .Set("directionalLightGO", sun).Set("projectorsColor", new[] { Color.black, Color.yellow }).Fill(3);

        // Activating the canvas wakes every component at once with all fields set; Start still
        // waits for the first frame.
        canvas.SetActive(true);
        return s;
    }
}
