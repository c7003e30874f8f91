using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scene 1, the battle (the Storm on level 0, the campaign levels otherwise), as its scene file
/// builds it: the main camera with the curtains and the menu that loads the next scene, the canvas
/// with the HUD, the Tome (bandolier), cards, hints, combo and summary, the deck that carries the
/// board's scripts with the hero under it, the carrier of the battle controllers with the spells'
/// objects, the spawner's helpers, and the environment. Prefabs are assets (Host.Asset). Start()
/// sets up a new run (kept objects and the level the menus would set) and builds the scene; Build()
/// builds only the scene, as a scene load does. Play(seconds) runs frames with the trigger contacts
/// the engine's physics would deliver.
/// </summary>
public class BattleScene
{
    public Camera camera;
    public MainMenu menu;
    public Animator curtains;
    public GameObject canvas, deck, hero, controllers, endGameBlock, blessingMenu, settingsMenu;
    public GameObject[] endGameButtons;

    // The deck.
    public CampaignRepository campaign;
    public EnemyRepository enemies;
    public SimpleSpawner spawner;
    /// <summary>The board's cells (the spawner's figures).</summary>
    public EnemyFigure[,] board => spawner.ENEMY_FIGURES;
    public GameManager manager;
    public Searching searching;
    public EnemyAtack enemyAtack;
    public Filth filth;
    public TargetsController targets;
    public Reflector reflector;
    public VitalityImageAnim vitality;
    public ParticleController particles;
    public CameraMoverSimple cameraMover;
    public FigureBattleIndicator figureIndicator;
    public BlessingController blessing;
    public SettingsMenuSturm settings;

    // The hero.
    public Player player;
    public PlayerHunter hunter;
    public PlayerWeapon weapon;
    public PlayersLook looks;

    // The controllers carrier.
    public TrapsEffectController trapEffects;
    public RageController rage;
    public ColumnFactory columns;
    public VampirismController vampirism;
    public Absorber absorber;
    public BossSpamer bossSpamer;
    public GameObject curseSword, ballLightning;

    // The spawner's helpers, in the order of the spawner's arrays.
    public FigureWakeer[] wakeers;
    public SpecialFigureController[] specials;
    public SpawnerAssistant[] spawnerAssistants;
    public TrapSpawnerAssistant[] trapAssistants;
    public FigureSpamerAssistant[] figureAssistants;
    public BlessingController[] otherBlessings;

    // The HUD.
    public Bandolier bandolier;
    public CardController cards;
    public SturmWeaponHint weaponHint;
    public WeaponButtons[] weaponButtons;
    public ResourceHint[] resourceHints;
    public ComboController combo;
    public ComboOneTimeMover comboMover;
    public PurifyWeaponButton purifyButton;
    public FigureHintNamer hintNamer;
    public AnimatedTextSimple animatedText;
    public SpellboundController spellbound;

    // Prefabs.
    public GameObject enemyPrefab, bonusPrefab, postulatePrefab, tankPrefab;
    public GameObject[] trapPrefabs, barricadePrefabs;

    // Sky, landscape, sun and rain.
    public EnvironmentController environment;

    bool retreat;
    GameObject helpers;

    /// <summary>
    /// A new run that enters the battle as the menus leave it: the kept objects of scene 0 (when
    /// none are alive) and a frame for them to start, then the level, danger, deadline and mode that
    /// the intro, the map or the main menu set, then the load of scene 1.
    /// </summary>
    public static BattleScene Start(int level = 0, int enemyLevel = 2, int deadline = 10000, bool ease = false)
    {
        StartKept();
        Store.CURRENT_LEVEL = level;
        Store.ENEMY_LEVEL = enemyLevel;
        Store.DEADLINE = deadline;
        Store.EASE_GAME = ease;
        Store.RETREAT = false;
        Load(1);
        return Build();
    }

    static void StartKept()
    {
        if (Store.instanse != null) return;
        KeptObjects.Build();
        Host.Frame();
    }

    /// <summary>Loads the scene as the menus do: it replaces the one before at the end of the frame.</summary>
    static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    /// <summary>
    /// A new run that enters the retreat (scene 4) as MainMenu.StartGame leaves it: level 1, easy,
    /// deadline 150, RETREAT set. The retreat is this scene with the retreat's spawner, goals and
    /// texts on the deck.
    /// </summary>
    public static BattleScene StartRetreat()
    {
        StartKept();
        Store.CURRENT_LEVEL = 1;
        Store.RETREAT = true;
        Store.EASE_GAME = true;
        Store.DEADLINE = 150;
        Load(4);
        return Build(retreat: true);
    }

    /// <summary>Scene 1's objects (or scene 4's), reading the run's state from Store as the scripts do.</summary>
    public static BattleScene Build(bool retreat = false)
    {
        BattleScene s = new BattleScene { retreat = retreat };
        s.camera = KeptObjects.MainCamera();
        s.camera.gameObject.SetActive(false);
        s.canvas = new GameObject("Canvas");
        s.canvas.SetActive(false);
        s.deck = new GameObject("Deck");
        s.deck.SetActive(false);
        s.controllers = new GameObject("Controllers");
        s.controllers.SetActive(false);
        s.helpers = new GameObject("SpawnerHelpers");
        s.helpers.SetActive(false);

        s.BuildPrefabs(out Prefabs p);
        s.BuildCanvas(p);
        s.BuildDeck(p);
        s.BuildHero(p);
        s.BuildControllers(p);
        s.BuildHelpers(p, s.helpers.transform);
        s.WireCanvas();

        s.camera.gameObject.SetActive(true);
        s.canvas.SetActive(true);
        s.controllers.SetActive(true);
        s.helpers.SetActive(true);
        s.deck.SetActive(true);
        s.BuildEnvironment();
        return s;
    }

    // ---------- prefabs ----------

    class Prefabs
    {
        public GameObject[] cages, figureSets, floatingScores, ps, fireballs, pillars, indicators, symbols;
        public GameObject hostage, fallingCage, endTurn, fractured, trapEffect, flithText, card, rocket, boss,
            foundation, brick, columnPillar, whiteTower, meteor, oHaraGrenade, transmuteIndicator, teleport, thiefAura,
            ghost, key, chest, mill, barrel, button, wheel, bolt;
    }

    static GameObject Prefab(string name, string tag, Action<GameObject> build) => Host.Asset(name, go =>
    {
        if (tag != null) go.tag = tag;
        go.AddComponent<Collider>();
        build?.Invoke(go);
    });

    /// <summary>Inactive child models with an Animator, one per piece (bishop, knight, rook, king, queen, pawn).</summary>
    static GameObject[] Models(GameObject owner, int count = 6)
    {
        GameObject[] models = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            models[i] = new GameObject("Model" + i);
            models[i].transform.SetParent(owner.transform, false);
            models[i].AddComponent<Animator>();
            models[i].SetActive(false);
        }
        return models;
    }

    /// <summary>A bonus-like prefab: the letter on the root, the spinning cube as the child "Cube".</summary>
    static GameObject PowerUpPrefab<T>(string name, string tag, int arrays = 4) where T : PowerUp => Prefab(name, tag, go =>
    {
        go.AddComponent<TextMesh>();
        new GameObject("Cube").transform.SetParent(go.transform, false);
        go.transform.Find("Cube").gameObject.AddComponent<MeshRenderer>().material = new Material();
        go.AddComponent<T>().Fill(arrays);
    });

    static GameObject EnemyPrefab<T>(string name, string tag, Action<GameObject, T> build = null) where T : EnemyFigure => Prefab(name, tag, go =>
    {
        T figure = go.AddComponent<T>();
        build?.Invoke(go, figure);
        figure.Fill(2);
        figure.Get<GameObject>("bishopFracured").SetActive(false);
    });

    void BuildPrefabs(out Prefabs p)
    {
        p = new Prefabs();
        p.cages = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            int color = i;
            p.cages[i] = Prefab("Cage" + i, "Cage", go =>
            {
                go.AddComponent<MeshRenderer>();
                go.AddComponent<OutlineCage>();
                foreach (GameObject flame in go.AddComponent<Effector>().Fill().Get<GameObject[]>("addituonalEffects")) flame.SetActive(false);
                go.AddComponent<Cage>().Set("meshRenderer", go.GetComponent<MeshRenderer>()).Set("colorPrefabIndex", color).Fill();
            });
        }
        // One prefab per figure set (SetsVault), each with its six piece models.
        p.figureSets = new GameObject[23];
        for (int i = 0; i < p.figureSets.Length; i++)
            p.figureSets[i] = EnemyPrefab<EnemyFigure>("FigureSet" + i, "Enemy", (go, f) => go.AddComponent<EnemyLookOneSet>().Set("figures", Models(go)));
        enemyPrefab = p.figureSets[0];
        p.hostage = EnemyPrefab<Hostage>("Hostage", "Hostage", (go, f) => f.Set("possibleLook", Models(go)));
        barricadePrefabs = new GameObject[7];
        for (int i = 0; i < barricadePrefabs.Length; i++)
            barricadePrefabs[i] = EnemyPrefab<Obstacle>("Barricade" + i, "Enemy");
        p.boss = EnemyPrefab<Warlock>("Warlock", "Enemy", (go, f) => Models(go, 1)[0].SetActive(true));
        p.pillars = new GameObject[4];
        for (int i = 0; i < p.pillars.Length; i++)
        {
            PillarType type = (PillarType)i;
            p.pillars[i] = EnemyPrefab<Sanctuary>("Pillar" + type, "Enemy", (go, f) =>
            {
                GameObject auraGo = new GameObject("Aura");
                auraGo.transform.SetParent(go.transform, false);
                auraGo.tag = "Sanctuary";
                Collider auraCollider = auraGo.AddComponent<Collider>();
                f.Set("blessingAura", auraGo.AddComponent<BlessingAura>().Set("pillarType", type).Set("myCollider", auraCollider).Fill());
            });
        }

        // Traps in TrapType order: corruption, poison (energy), spikes.
        string[] trapTags = { "TrapFlith", "TrapEnergy", "TrapSpike" };
        trapPrefabs = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            TrapType type = (TrapType)i;
            trapPrefabs[i] = Prefab("Trap" + type, trapTags[i], go => go.AddComponent<TrapEffectManager>().Set("type", type));
        }
        p.trapEffect = Host.Asset("TrapEffect", go => go.AddComponent<TrapParticleController>().Fill(3));
        bonusPrefab = PowerUpPrefab<PowerUp>("Bonus", "PowerUp");
        postulatePrefab = Prefab("Postulate", "Postulate", go => go.AddComponent<PostulateRotation>().Fill(2));
        p.ghost = PowerUpPrefab<PowerUpGhostFigure>("Ghost", "Ghost", 4);
        p.key = PowerUpPrefab<PowerUpKey>("Key", "Key");
        p.chest = PowerUpPrefab<PowerUpChest>("Chest", "Chest");
        p.button = PowerUpPrefab<PowerUpButton>("Button", "Button");
        // A barrel shows only its own model, and its smoke and danger zone once armed.
        p.barrel = EnemyPrefab<Barrel_Obstacle>("Barrel", "Enemy", (go, f) =>
        {
            f.Fill(2);
            foreach (string part in new[] { "smoke", "dangerZone" }) f.Get<GameObject>(part).SetActive(false);
            foreach (GameObject model in f.Get<GameObject[]>("barrelTypes")) model.SetActive(false);
        });
        p.mill = Prefab("Mill", "SpearMill", go => go.AddComponent<MillRotation>()
            .Set("animationCurves", new[] { new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)) }).Fill(2));
        // The bolt wheel is an obstacle figure on the board; its bolts are slim.
        p.wheel = EnemyPrefab<Obstacle>("BoltWheel", null, (go, f) => go.AddComponent<BoltWheelTrap>().Fill(2));
        p.bolt = Prefab("Bolt", "Projectile", go => { go.AddComponent<TrapBolt>(); go.transform.localScale = new Vector3(0.3f, 0.3f, 0.6f); });

        p.fallingCage = Host.Asset("FallingCage", go => go.AddComponent<FallingCage>().Fill(2));
        p.endTurn = Host.Asset("EndTurnEffect", go => go.AddComponent<DeactivateEmitter>().Fill(2));
        p.ps = new GameObject[2];
        for (int i = 0; i < p.ps.Length; i++) p.ps[i] = Host.Asset("Explosion" + i);
        p.fractured = Host.Asset("Fractured", go => go.AddComponent<ExplosionFactory>().Fill(2));
        tankPrefab = Host.Asset("Enchanter", go => { go.AddComponent<Animator>(); go.AddComponent<EnchanterTimer>(); });
        p.fireballs = new GameObject[2];
        for (int i = 0; i < p.fireballs.Length; i++)
            p.fireballs[i] = Prefab("Fireball" + i, i == 0 ? "PunisherProjectileHealth" : "PunisherProjectileCorruption", go => go.AddComponent<EnchanterFireball>().Fill());

        p.flithText = Host.Asset("FlithText", go =>
        {
            RectTransform rect = go.AddComponent<RectTransform>();
            go.AddComponent<FlithText>().Set("rectTransform", rect).Set("hisTmpText", go.AddComponent<TMP_Text>());
        });
        p.floatingScores = new GameObject[2];
        for (int i = 0; i < 2; i++)
            p.floatingScores[i] = Host.Asset("FloatingScore" + i, go =>
            {
                go.AddComponent<RectTransform>();
                go.AddComponent<TMP_Text>();
                go.AddComponent<FloatingScore>();
            });
        p.symbols = new GameObject[2];
        for (int i = 0; i < 2; i++)
            p.symbols[i] = Host.Asset("Symbol" + i, go =>
            {
                go.AddComponent<RectTransform>();
                go.AddComponent<TMP_Text>();
                go.AddComponent<SymbolAnimated>();
            });
        p.card = Host.Asset("Card", go => { go.AddComponent<RectTransform>(); go.AddComponent<CardRoatation>().Fill(2); });

        // Arrows and stars are small bodies.
        p.rocket = Prefab("Rocket", "Projectile", go => { go.AddComponent<Rocket>(); go.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f); });
        p.foundation = Host.Asset("ColumnFoundation", go => go.AddComponent<ColumnBase>());
        p.brick = Prefab("Brick", null, go =>
        {
            go.AddComponent<Rigidbody>();
            go.AddComponent<MeshRenderer>().material = new Material();
            go.AddComponent<Brick>();
        });
        p.columnPillar = Host.Asset("ColumnPillar");
        p.whiteTower = Prefab("WhiteTower", "Projectile", null);
        p.meteor = Prefab("Meteor", "Projectile", go => { go.AddComponent<Meteor>(); go.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f); });
        p.oHaraGrenade = Host.Asset("OHaraGrenade", go => go.AddComponent<OHaraGrenade>());
        p.transmuteIndicator = Host.Asset("TransmuteIndicator", go => go.AddComponent<TransmuteIndicator>());
        p.teleport = Host.Asset("TeleportParticle");
        p.thiefAura = Prefab("ThiefAura", "Thief", go => go.AddComponent<ThiefSensor>());
        p.indicators = new GameObject[5];
        for (int i = 0; i < p.indicators.Length; i++) p.indicators[i] = Host.Asset("SpecialIndicator" + i);
    }

    // ---------- canvas ----------

    T UI<T>(string name) where T : Component => SceneKit.Make<T>(name, canvas.transform);

    GameObject UI(string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(canvas.transform, false);
        go.SetActive(active);
        return go;
    }

    FlithTextSpamer TextSpamer(string name, Prefabs p) =>
        UI<FlithTextSpamer>(name).Set("prefabFlithText", p.flithText).Set("flithTextAnchor", canvas.transform);

    FlithTextSpamer filthTexts, gloryTexts, specialTexts, comboTexts, secretTexts, hostageTexts;

    void BuildCanvas(Prefabs p)
    {
        curtains = UI<Animator>("Curtains");
        menu = camera.gameObject.AddComponent<MainMenu>().Set("curtains", curtains.gameObject)
            .Set("textSizeAdjusterMainMenus", new TextSizeAdjusterMainMenu[0]);

        filthTexts = TextSpamer("FilthTexts", p);
        gloryTexts = TextSpamer("GloryTexts", p);
        specialTexts = TextSpamer("SpecialTexts", p);
        comboTexts = TextSpamer("ComboTexts", p);
        secretTexts = TextSpamer("SecretTexts", p);
        hostageTexts = TextSpamer("HostageTexts", p);

        animatedText = UI<AnimatedTextSimple>("AnimatedText").Set("prefabSymbol", p.symbols).Set("transformCanvas", canvas.transform);

        endGameBlock = UI("EndGameBlock", false);
        endGameButtons = new GameObject[5];
        for (int i = 0; i < endGameButtons.Length; i++)
        {
            endGameButtons[i] = new GameObject("EndGameButton" + i);
            endGameButtons[i].transform.SetParent(endGameBlock.transform, false);
            endGameButtons[i].SetActive(false);
        }

        // The Tome: the bandolier with its cards and the purify charge on one object.
        GameObject tome = UI("Tome");
        tome.AddComponent<RectTransform>();
        cards = tome.AddComponent<CardController>();
        WeaponType[] cardTypes = (WeaponType[])Enum.GetValues(typeof(WeaponType));
        cards.Set("cardPrefab", p.card).Set("canvasTransform", canvas.transform).Set("weaponTypes", cardTypes)
            .Set("animatedTextSimple", animatedText).Fill(cardTypes.Length);
        tome.AddComponent<PurifyController>().Fill();
        bandolier = tome.AddComponent<Bandolier>();
        bandolier.Fill(6);

        weaponHint = UI<SturmWeaponHint>("WeaponHint");
        weaponHint.Set("bandolier", bandolier).Fill();
        weaponHint.Get<GameObject>("floatingBonus").AddComponent<RectTransform>();
        weaponHint.Get<GameObject>("floatingBonus").SetActive(false);

        combo = UI<ComboController>("Combo");
        ComboIndicator[] comboIndicators = new ComboIndicator[5];
        for (int i = 0; i < comboIndicators.Length; i++)
        {
            comboIndicators[i] = SceneKit.Make<ComboIndicator>("ComboIndicator" + i, combo).Fill(2);
            comboIndicators[i].gameObject.AddComponent<Image>();
        }
        combo.Set("comboIndicators", comboIndicators).Set("flithTextSpamer", comboTexts).Set("cardController", cards).Fill();
        // The combo indicator's carrier, with the mover that flies it in at the start.
        GameObject comboCarrier = UI("ComboCarrier");
        Transform comboStart = UI("ComboStart").transform, comboFinish = UI("ComboFinish").transform;
        comboStart.position = new Vector3(-200, 500, 0);
        comboFinish.position = new Vector3(200, 500, 0);
        comboMover = SceneKit.Make<ComboOneTimeMover>("ComboIndicatorMover", comboCarrier.transform);
        comboMover.Set("rectTransform", comboMover.gameObject.AddComponent<RectTransform>()).Set("startPoint", comboStart)
            .Set("finsihPoint", comboFinish).Set("carrier", comboCarrier).Fill();

        blessingMenu = UI("BlessingMenu", false);
        settingsMenu = UI("SettingsMenu", false);
    }

    // ---------- the deck ----------

    void BuildDeck(Prefabs p)
    {
        campaign = deck.AddComponent<CampaignRepository>();
        enemies = deck.AddComponent<EnemyRepository>();
        deck.AddComponent<ObstacleRepository>().Set("barricadePrefabs", barricadePrefabs);
        deck.AddComponent<SetsVault>().Set("prefabsFigureSets", p.figureSets);
        deck.AddComponent<Utils>();
        spawner = retreat ? deck.AddComponent<SimpleSpawnerRetreat>() : deck.AddComponent<SimpleSpawner>();
        manager = deck.AddComponent<GameManager>();
        searching = deck.AddComponent<Searching>();
        enemyAtack = deck.AddComponent<EnemyAtack>();
        filth = deck.AddComponent<Filth>();
        targets = retreat ? deck.AddComponent<TargetsControllerRetreat>() : deck.AddComponent<TargetsController>();
        reflector = retreat ? deck.AddComponent<ReflectorRetreat>() : deck.AddComponent<Reflector>();
        vitality = deck.AddComponent<VitalityImageAnim>();
        particles = deck.AddComponent<ParticleController>();
        deck.AddComponent<FallingCageController>().Set("fallingCagePrefab", p.fallingCage).Fill();
        deck.AddComponent<OutlineController>();
        cameraMover = deck.AddComponent<CameraMoverSimple>();
        figureIndicator = deck.AddComponent<FigureBattleIndicator>();
        blessing = deck.AddComponent<BlessingController>();
        deck.AddComponent<BlessingReflector>();
        settings = deck.AddComponent<SettingsMenuSturm>();
        deck.AddComponent<ImplicationsForAnimation>();

        spawner.Set("cagesPrefab", p.cages).Set("prefabHostage", p.hostage);
        manager.Set("prefabTank", tankPrefab).Set("prefabEnchanterProjectiles", p.fireballs).Set("flithTextSpamer", filthTexts);
        targets.Set("flithTextSpamer", gloryTexts).Set("endGameBlock", endGameBlock);
        reflector.Set("endGameButtons", endGameButtons).Set("animatedTextSimple", animatedText).Fill(5);
        reflector.Get<Animator>("revilationsAnimator").enabled = false;
        vitality.Fill(5);
        particles.Set("prefabEndTurn", p.endTurn).Set("ps", p.ps).Fill(4);
        cameraMover.Fill();
        cameraMover.Get<GameObject>("heroCamera").SetActive(false);
        cameraMover.Get<GameObject>("mainOverviewVC").SetActive(false);

        GameObject indicator = UI("FigureIndicator", false);
        hintNamer = indicator.AddComponent<FigureHintNamer>().Fill();
        GameObject[] icons = new GameObject[9];
        for (int i = 0; i < icons.Length; i++)
        {
            icons[i] = new GameObject("FigureIcon" + i);
            icons[i].transform.SetParent(indicator.transform, false);
            icons[i].SetActive(false);
        }
        figureIndicator.Set("figureIcons", icons).Set("indicator", indicator);

        GameObject bar = UI("FilthBar");
        PlayerColor head = bar.AddComponent<PlayerColor>().Fill(2);
        foreach (Renderer r in head.Get<Renderer[]>("renderers")) r.material = new Material();
        filth.Set("playerColor", head).Fill();
        blessing.Set("pillarPrefabs", p.pillars).Set("bandolier", bandolier).Fill();
        blessing.Set("currentBlessingIndicator", UI<BlessingInterface>("CurrentBlessing").Set("sturmWeaponHint", weaponHint).Fill());
        BlessingIcon[] blessingIcons = new BlessingIcon[3];
        for (int i = 0; i < 3; i++) blessingIcons[i] = SceneKit.Make<BlessingIcon>("BlessingIcon" + i, blessingMenu.transform).Fill(2);
        deck.GetComponent<BlessingReflector>().Set("blessingIcons", blessingIcons);
        settings.Set("blessingMenu", blessingMenu).Set("settingsMenu", settingsMenu).Set("animCurtains", curtains).Fill();
        CitadelScene.WireVolumes(settings);
    }

    void BuildHero(Prefabs p)
    {
        hero = new GameObject("Player");
        hero.tag = "Player";
        hero.transform.SetParent(deck.transform, false);
        hero.transform.position = new Vector3(-3 + 2 * 1.1f, 1.6f, 0);
        hero.AddComponent<Collider>();
        looks = hero.AddComponent<PlayersLook>();
        foreach (string set in new[] { "0_classic", "1_classic", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "2_classic", "3_classic", "4_classic", "5_classic" })
            looks.Set("figures_" + set, Models(hero));
        looks.Set("previousFigureLook", looks.Get<GameObject[]>("figures_0_classic")[0]);
        player = hero.AddComponent<Player>();
        hunter = hero.AddComponent<PlayerHunter>();
        weapon = hero.AddComponent<PlayerWeapon>();
        EffectorEndGame endEffects = hero.AddComponent<EffectorEndGame>().Fill(2);
        foreach (string effects in new[] { "additionalEffectsDefeat", "additionalEffectsWin" })
            foreach (GameObject effect in endEffects.Get<GameObject[]>(effects)) effect.SetActive(false);

        GameObject cardSource = UI("CardSource");
        Transform[] transit = { UI("TransitPoint0").transform, UI("TransitPoint1").transform };
        player.Set("deck", deck).Set("controllersCarrier", controllers).Fill();
        foreach (string shown in new[] { "trailParticle", "grenadeIndicator", "respectIndicator" }) player.Get<GameObject>(shown).SetActive(false);
        hunter.Set("flithTextSpamer", gloryTexts).Set("prefabFloatingScores", p.floatingScores).Set("deck", deck)
            .Set("canvas", canvas.transform).Set("bandolier", bandolier).Set("spawnCardSourceTransfom", cardSource.transform)
            .Set("transitPointsTransform", transit).Set("controllersCarrier", controllers);
        weapon.Set("prefabRocket", p.rocket).Set("bandolier", bandolier).Set("spawnCardSourceTransfom", cardSource.transform)
            .Set("deckGO", deck).Set("controllersCarrier", controllers).Set("anchor", controllers.transform)
            .Set("grenadeIndicator", player.Get<GameObject>("grenadeIndicator")).Set("respectIndicator", player.Get<GameObject>("respectIndicator"));
        combo.Set("spawnCardSourceTransfom", cardSource.transform);
        bandolier.Set("playerHunter", hunter).Set("vitalityImageAnim", vitality);
    }

    // ---------- the controllers carrier ----------

    T Controller<T>() where T : Component => controllers.AddComponent<T>();

    void BuildControllers(Prefabs p)
    {
        trapEffects = Controller<TrapsEffectController>().Set("prefabTrapEffect", p.trapEffect).Set("playerTransform", hero.transform);
        rage = Controller<RageController>();
        rage.Set("indicator", Child(controllers, "RageIndicator", false)).Set("rage_PP_Carrier", Vignette("RageVignette"));
        columns = Controller<ColumnFactory>().Set("foundationCubePrefab", p.foundation).Set("cubePrefab", p.brick)
            .Set("pillarPrefab", p.columnPillar).Set("anchorColumns", controllers.transform).Set("deckGo", deck).Fill();
        vampirism = Controller<VampirismController>();
        vampirism.Set("vObj", Child(controllers, "VampirismIndicator", false)).Set("vampirism_PP_Carrier", Vignette("VampirismVignette")).Fill();
        Controller<RespectExplode>().Set("simpleSpawner", spawner);
        GrenadeExplode grenade = Controller<GrenadeExplode>();
        GrenadeExplode wideGrenade = Controller<GrenadeExplodeWide>();
        absorber = Controller<Absorber>().Set("bandolier", bandolier).Set("deckGo", deck).Set("playerHunter", hunter)
            .Set("spawnCardSourceTransfom", hunter.Get<Transform>("spawnCardSourceTransfom"));
        bossSpamer = Controller<BossSpamer>().Set("prefabBoss", p.boss).Set("animatedTextSimple", animatedText).Fill(4);
        foreach (GameObject blockator in bossSpamer.Get<GameObject[]>("blockators")) blockator.SetActive(false);
        Controller<PsychoAttack>();
        Controller<PsychicAttackController>().Set("gameManager", manager);
        Controller<EntrapmentController>().Set("prefabBonus", bonusPrefab);
        Controller<SupportSpawner>().Set("whiteTowerPrefab", p.whiteTower).Set("anchor", controllers.transform).Set("deckGo", deck);
        ShiftController shift = Controller<ShiftController>().Set("playerObj", hero).Set("deckGo", deck);
        shift.Set("shiftLeftButton", UI("ShiftLeft", false)).Set("shiftRightButton", UI("ShiftRight", false)).Fill();
        shift.Get<GameObject>("shiftLeftButton").AddComponent<RectTransform>();
        shift.Get<GameObject>("shiftRightButton").AddComponent<RectTransform>();
        Controller<TeleportController>().Set("teleportParticleprefab", p.teleport).Set("simpleSpawner", spawner).Set("playerGO", hero);
        Controller<TransmuteController>().Set("deckGo", deck).Set("prefabTraps", trapPrefabs).Set("prefabSpikeTrap", trapPrefabs[2])
            .Set("indicatorPrefab", p.transmuteIndicator).Set("anchor", controllers.transform);
        Controller<TauntController>().Set("deckGo", deck);
        Controller<LavaController>().Set("simpleSpawner", spawner);
        Controller<MeteorStorm>().Set("prefabMetheor", p.meteor).Set("deckGo", deck).Set("anchor", controllers.transform);
        Controller<MosesController>().Set("deckGo", deck).Set("mosesWall", Child(controllers, "MosesWall", false).AddComponent<Moses>().gameObject).Fill();
        Controller<PrivateOHara>().Set("playerTransform", hero.transform).Set("deckGo", deck)
            .Set("grenadeExplodes", new[] { grenade, wideGrenade }).Set("prefabGrenade", p.oHaraGrenade);
        player.Set("grenadeExplodes", new[] { grenade, wideGrenade });

        // The left ray sweeps the left half, the right one the right half; the spheres ride at
        // their tips, at the pieces' height.
        RaysController rays = Controller<RaysController>();
        GameObject raysCarrier = Child(controllers, "RaysCarrier", false);
        RayRotation[] rayRotations = new RayRotation[2];
        RayOfHopeSphere[] spheres = new RayOfHopeSphere[2];
        Vector2[] limits = { new Vector2(-60, -15), new Vector2(15, 60) };
        for (int i = 0; i < 2; i++)
        {
            rayRotations[i] = Child(raysCarrier, "Ray" + i).AddComponent<RayRotation>().Set("angleLimits", limits[i]).Set("possibleTimeToOvercome", new Vector2(1, 2));
            GameObject sphere = Projectile(rayRotations[i].gameObject, "RaySphere" + i);
            sphere.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            sphere.transform.localPosition = new Vector3(0, -0.8f, 0.8f);
            spheres[i] = sphere.AddComponent<RayOfHopeSphere>().Set("absorber", absorber).Set("nativeCarrier", rayRotations[i].transform)
                .Set("nativeLocalPosition", sphere.transform.localPosition).Fill();
        }
        GameObject launchRay = UI("LaunchRay", false);
        launchRay.AddComponent<RectTransform>();
        launchRay.AddComponent<RayButton>().Set("raysController", rays);
        rays.Set("raysCarrier", raysCarrier).Set("LaunchRayButton", launchRay).Set("rayRotations", rayRotations)
            .Set("rayOfHopeSpheres", spheres).Set("gameManager", manager).Set("playerTransform", hero.transform);

        // Whole objects that a spell switches on: the curse sword and the ball lightning.
        curseSword = Projectile(controllers, "CurseSword", false);
        curseSword.AddComponent<CurseSword>().Fill();
        manager.Set("curseSwordObj", curseSword).Set("playerGO", hero).Set("controllersCarrier", controllers)
            .Set("anchorForEnchanterProjectile", controllers.transform);
        manager.Set("goTank", Child(controllers, "FakeEnchanter", false));
        ballLightning = Child(controllers, "BallLightning", false);
        GameObject ball = Projectile(ballLightning, "Ball", false);
        ball.AddComponent<AudioSource>();
        // The ball bounces off invisible walls along the board's sides.
        GameObject walls = Child(ballLightning, "InvisibleWalls", false);
        foreach (float x in new[] { -4.2f, 5.96f })
        {
            GameObject wall = Child(walls, "Wall");
            wall.tag = "Invisible";
            wall.transform.position = new Vector3(x, 2.5f, 12f);
            wall.transform.localScale = new Vector3(0.2f, 6f, 30f);
            wall.AddComponent<Collider>();
        }
        BallLightningController ballController = ballLightning.AddComponent<BallLightningController>()
            .Set("ball", ball).Set("invisbleWalls", walls).Set("gameManager", manager);
        ball.AddComponent<BallLightning>().Set("absorber", absorber).Set("ballLightningController", ballController).Fill();
        // The purify wall sweeps the board's width.
        GameObject purify = Child(controllers, "Purify", false);
        purify.AddComponent<Collider>();
        purify.AddComponent<Purify>().Set("simpleSpawner", spawner);
        purify.transform.localScale = new Vector3(9f, 2f, 0.5f);
        weapon.Set("ballLightning", ballLightning).Set("purifyGo", purify);

        enemyAtack.Set("controllerCarrier", controllers);
        spawner.Set("playerGo", hero).Set("controllersCarrier", controllers)
            .Set("fractureRepository", SceneKit.Make<FractureRepository>("FractureRepository").Set("prefabFracturedElephant", p.fractured));
        blessing.Set("playerGo", hero).Set("columnFactory", columns);

        spellbound = UI<SpellboundController>("Spellbound");
        FigureBattleIndicatorSpellBound spellboundIndicator = UI<FigureBattleIndicatorSpellBound>("SpellboundFigureIndicator")
            .Set("spellboundController", spellbound).Set("figureIcons", figureIndicator.Get<GameObject[]>("figureIcons"))
            .Set("indicator", figureIndicator.Get<GameObject>("indicator"));
        spellbound.Set("playerHunter", hunter).Set("gameManager", manager).Set("figureBattleIndicator", spellboundIndicator)
            .Set("spellBoundsIndicator", UI("SpellboundPips", false)).Fill(5);
    }

    /// <summary>A post-processing volume that slides in while rage or vampirism lasts.</summary>
    GameObject Vignette(string name)
    {
        GameObject go = Child(controllers, name);
        go.AddComponent<VolumeMover>().Fill();
        return go;
    }

    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>A spell's body that strikes what it meets.</summary>
    static GameObject Projectile(GameObject parent, string name, bool active = true)
    {
        GameObject go = Child(parent, name, active);
        go.tag = "Projectile";
        go.AddComponent<Collider>();
        return go;
    }

    // ---------- the spawner's helpers ----------

    void BuildHelpers(Prefabs p, Transform root)
    {
        T Helper<T>(string name) where T : Component => SceneKit.Make<T>(name, root);

        wakeers = new FigureWakeer[] { Helper<FigureWakeer>("Wakeer"), Helper<EmptyFigureWakeer>("PsychoWakeer") };
        foreach (FigureWakeer w in wakeers) w.Set("simpleSpawner", spawner);

        SpecialFigureController special = Helper<SpecialFigureController>("Specialist");
        special.gameObject.AddComponent<Bifurcation>();
        specials = new SpecialFigureController[] { Helper<SpecialFigureControllerFake>("NoSpecialist"), special };
        foreach (SpecialFigureController sc in specials)
            sc.Set("absorber", absorber).Set("prefabBonus", bonusPrefab).Set("flithTextSpamer", specialTexts)
                .Set("prefabIndicators", p.indicators).Set("prefabThiefAura", p.thiefAura);

        spawnerAssistants = new SpawnerAssistant[] { Helper<SpawnerAssistant>("BonusAssistant"), Helper<SpawnerAssistantRetreat>("RetreatBonusAssistant"), Helper<SpawnerAssistantSecret>("CachesAssistant") };
        foreach (SpawnerAssistant a in spawnerAssistants) a.Set("prefabBonus", bonusPrefab).Set("prefabPostulate", postulatePrefab);
        spawnerAssistants[2].Set("ghostFigurePrefab", p.ghost).Set("keyPrefab", p.key).Set("chestPrefab", p.chest)
            .Set("flithTextSpamer", secretTexts).Set("absorber", absorber).Set("keyCarrier", UI("KeyCarrier", false)).Fill(3);

        trapAssistants = new TrapSpawnerAssistant[] { Helper<TrapSpawnerAssistant>("TrapAssistant"), Helper<TrapSpawnerAssistantRetreat>("RetreatTrapAssistant"), Helper<TrapSpawnerAssistantObstacle>("ObstaclesAssistant") };
        foreach (TrapSpawnerAssistant a in trapAssistants) a.Set("prefabTraps", trapPrefabs);
        trapAssistants[2].Set("prefabMillingDisk", p.mill).Set("prefabBarrelObtacle", p.barrel).Set("prefabButton", p.button)
            .Set("grenadeExplodes", player.Get<GrenadeExplode[]>("grenadeExplodes"));
        trapAssistants[2].gameObject.AddComponent<TrapBoltSpamer>().Set("prefabWheelTrap", p.wheel).Set("prefabTrapBolt", p.bolt)
            .Set("anchorStatic", root);

        figureAssistants = new FigureSpamerAssistant[] { Helper<FigureSpamerAssistant>("FigureAssistant"), Helper<FigureSpawnerAssistantHostage>("HostagesAssistant") };
        figureAssistants[1].Set("flithTextSpamer", hostageTexts);

        otherBlessings = new BlessingController[] { Helper<BlessingControllerNoBlessing>("NoBlessing"), Helper<FakeBlessingController>("FakeBlessing") };
        foreach (BlessingController b in otherBlessings)
            b.Set("playerGo", hero).Set("pillarPrefabs", p.pillars).Set("bandolier", bandolier).Set("columnFactory", columns)
                .Set("currentBlessingIndicator", blessing.Get<BlessingInterface>("currentBlessingIndicator"));

        spawner.Set("figureWakeers", wakeers).Set("specialFigureControllers", specials).Set("spawnerAssistants", spawnerAssistants)
            .Set("trapSpawnerAssistants", trapAssistants).Set("figureSpamerAssistants", figureAssistants)
            .Set("alternativeBlessingControllers", otherBlessings);
    }

    // ---------- the environment ----------

    /// <summary>
    /// Skies (the acid-rain ones apart), landscapes, the sun, the two rains; it picks them when it
    /// wakes, after the rest of the scene, and plays the level's melody on the main camera.
    /// </summary>
    void BuildEnvironment()
    {
        if (!Camera.main.GetComponent<AudioSource>()) Camera.main.gameObject.AddComponent<AudioSource>();
        GameObject root = new GameObject("Environment");
        root.SetActive(false);
        environment = root.AddComponent<EnvironmentController>()
            .Set("possibleLandscapePrefabs", new[] { Host.Asset("Landscape0"), Host.Asset("Landscape1"), Host.Asset("Landscape2") })
            .Set("playerHunter", hunter).Set("sunRotationsA", new Vector3[3]).Set("sunRotationsB", new Vector3[3]).Fill(3);
        environment.Get<GameObject>("orangeAcidRain").SetActive(false);
        environment.Get<GameObject>("redAcidRain").SetActive(false);
        root.SetActive(true);
    }

    // ---------- trigger contacts ----------

    /// <summary>
    /// The bodies that fly over the board and strike what they meet: the hero's spells and the
    /// wheels' bolts. They fly on a layer that doesn't meet the hero.
    /// </summary>
    static bool Body(Collider c) => c.GetComponent<Rocket>() || c.GetComponent<Meteor>() || c.GetComponent<CurseSword>()
        || c.GetComponent<WhiteTower>() || c.GetComponent<BallLightning>() || c.GetComponent<Purify>()
        || c.GetComponent<RayOfHopeSphere>() || c.GetComponent<TrapBolt>();

    static readonly string[] flat = { "Cage", "TrapFlith", "TrapEnergy", "TrapSpike" };

    /// <summary>A collider is a box of the object's scale; cages and traps lie flat, a piece stands on about half its cell.</summary>
    static Vector3 Size(Collider c)
    {
        Vector3 size = c.transform.localScale;
        for (Transform t = c.transform.parent; t != null; t = t.parent) size = new Vector3(size.x * t.localScale.x, size.y * t.localScale.y, size.z * t.localScale.z);
        if (Array.IndexOf(flat, c.tag) >= 0) size.y = 0.1f;
        if (c.CompareTag("Enemy")) size = new Vector3(size.x * 0.6f, size.y, size.z * 0.6f);
        return size;
    }

    /// <summary>
    /// Whether a pair touches: the hero meets what comes onto his cell (centres within half a cell
    /// across and in height, so not a hop passing over it); a body meets what its box overlaps.
    /// </summary>
    bool Touch(Collider a, Collider b)
    {
        Vector3 d = a.transform.position - b.transform.position;
        Vector3 reach = a.gameObject == hero ? new Vector3(0.5f, 0.5f, 0.5f) : (Size(a) + Size(b)) / 2;
        return Math.Abs(d.x) < Math.Abs(reach.x) && Math.Abs(d.y) < Math.Abs(reach.y) && Math.Abs(d.z) < Math.Abs(reach.z);
    }

    static bool Live(Collider c) => c && c.gameObject.activeInHierarchy;

    static bool Rides(Collider body, Collider on)
    {
        for (Transform t = body.transform.parent; t != null; t = t.parent)
            if (t == on.transform) return true;
        return false;
    }

    readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

    /// <summary>
    /// Runs frames for the given seconds and, after each, does what the engine's trigger physics
    /// does among the colliders under the deck, the controllers carrier and the spawner's helpers:
    /// each pair that comes to touch gets OnTriggerEnter both ways, once per contact, and
    /// OnTriggerExit when they part. The hero touches all but cages and bodies, and hears of it
    /// first; a body touches all but the hero and other bodies, and the struck object hears of it
    /// first. An object switched off by an earlier contact meets nothing more.
    /// </summary>
    public void Play(float seconds)
    {
        for (float t = 0; t < seconds - 1e-4f; t += 0.02f)
        {
            Host.Frame();
            Contacts();
        }
    }

    void Contacts()
    {
        Collider own = hero.GetComponent<Collider>();
        List<Collider> bodies = new List<Collider>(), others = new List<Collider>();
        foreach (GameObject root in new[] { deck, controllers, helpers })
            foreach (Collider c in root.GetComponentsInChildren<Collider>())
                if (c.enabled && c != own) (!c.CompareTag("Cage") && Body(c) ? bodies : others).Add(c);
        HashSet<(Collider, Collider)> met = new HashSet<(Collider, Collider)>();
        foreach (Collider c in others)
            if (!c.CompareTag("Cage")) Meet(own, c, met);
        foreach (Collider body in bodies)
            foreach (Collider c in others) Meet(c, body, met);
        touching.RemoveWhere(pair =>
        {
            (Collider a, Collider b) = pair;
            if (met.Contains(pair)) return false;
            if (Live(a) && Live(b))
            {
                Host.Send(a.gameObject, "OnTriggerExit", b.gameObject);
                Host.Send(b.gameObject, "OnTriggerExit", a.gameObject);
            }
            return true;
        });
    }

    /// <summary>A contact of the pair, if they touch: a hears of it first, then b.</summary>
    void Meet(Collider a, Collider b, HashSet<(Collider, Collider)> met)
    {
        if (!Live(a) || !Live(b) || !Touch(a, b)) return;
        met.Add((a, b));
        // What rides on the other's object is a part of it (a bolt loaded on its wheel), and
        // leaves it without striking it.
        if (!touching.Add((a, b)) || Rides(b, a)) return;
        Host.Send(a.gameObject, "OnTriggerEnter", b.gameObject);
        if (a && b) Host.Send(b.gameObject, "OnTriggerEnter", a.gameObject);
    }

    // ---------- playing ----------

    /// <summary>Runs to the hero's first turn (3 s), making him the given piece before it.</summary>
    public void Begin(Figure figure)
    {
        Play(0.1f);
        player.FIGURE = figure;
        Play(2.9f);
    }

    /// <summary>Clicks a cage and runs until the hero has landed on it.</summary>
    public void Land(int x, int z)
    {
        Host.Send(spawner.CAGES[x, z].gameObject, "OnMouseDown");
        while (player.MOVING) Play(0.02f);
    }

    /// <summary>
    /// Runs until the hero has the move again (the reachable cages blink and he may cast), at most
    /// the given seconds; returns whether he got it.
    /// </summary>
    public bool UntilHeroMove(float limit = 15f)
    {
        float start = Host.Time;
        while (!(manager.IS_BLINKING && manager.CAN_ATACK) && Host.Time - start < limit) Play(0.02f);
        return manager.IS_BLINKING && manager.CAN_ATACK;
    }

    /// <summary>
    /// Seeds Random so that the draws the check makes come out as it wants, then seeds it again,
    /// so that the game's next draws are those: the roll of the dice a test needs.
    /// </summary>
    public static void Seed(Func<bool> draws)
    {
        int seed = 0;
        do UnityEngine.Random.InitState(++seed); while (!draws());
        UnityEngine.Random.InitState(seed);
    }

    /// <summary>A pillar of the type on the cell, as the spawner makes one instead of a figure when its roll comes up.</summary>
    public BlessingAura Pillar(int x, int z, PillarType type)
    {
        float[] limits = spawner.Get<BlessingController>("blessingController").Get<float[]>("currentLimiters");
        float low = type == PillarType.Sanctuary ? -1 : limits[(int)type - 1], high = limits[(int)type];
        Seed(() => UnityEngine.Random.Range(0f, 1f) is float roll && roll > low && roll <= high);
        return spawner.SimpleEnemySpawn(x, z, Figure.Pawn).GetComponent<Sanctuary>().BLESSING_AURA;
    }

    /// <summary>The hero hops sideways to the cell beside the pillar, into its aura (the aura reaches the cells around it).</summary>
    public void HopBeside(int x, BlessingAura aura)
    {
        Host.Send(spawner.CAGES[x, 0].gameObject, "OnMouseDown");
        Play(0.1f);
        Host.Send(hero, "OnTriggerEnter", aura.gameObject);
        Play(0.9f);
    }

    /// <summary>The HUD's references to the deck and the hero, known once those are built.</summary>
    void WireCanvas()
    {
        combo.Set("targetsController", targets);
        weaponHint.Set("reflector", reflector);
        T Button<T>(int number) where T : WeaponButtons
        {
            T button = UI<T>(typeof(T).Name + number).Set("number", number).Set("playerWeapon", weapon)
                .Set("hintType", HintType.weapon).Set("sturmWeaponHint", weaponHint);
            button.gameObject.AddComponent<Image>();
            return button;
        }
        weaponButtons = new WeaponButtons[6];
        for (int i = 0; i < weaponButtons.Length; i++) weaponButtons[i] = Button<WeaponButtons>(i);
        // The Tome's purify slot.
        purifyButton = Button<PurifyWeaponButton>(6);
        // The HUD's resources, by the hint's numbers: postulates, glory, revelations, danger,
        // corruption, purify, vitality, combo.
        int[] resources = { 11, 12, 13, 14, 16, 17, 18, 20 };
        resourceHints = new ResourceHint[resources.Length];
        for (int i = 0; i < resources.Length; i++)
        {
            resourceHints[i] = UI<ResourceHint>("ResourceHint" + resources[i]).Set("number", resources[i]).Set("sturmWeaponHint", weaponHint);
            resourceHints[i].gameObject.AddComponent<RectTransform>();
        }
    }
}
