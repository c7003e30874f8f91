/*
 * Assembles the campaign map for tests. Build starts scene 6, empties the MapTile registry and
 * wires the reflector object's four components to the auxiliary, the Copycat panel, the animated
 * text, the mode icons and prefabs made through Host.Asset. It does all of this under an inactive
 * canvas and hides the panels and banners before activating the canvas last. MapTile links the
 * built map back to the tests: every tile adds itself to a static list in Awake, and Sectors
 * rebuilds a coordinate lookup from that list on each call. Because the list is static, it must be
 * cleared before each build, or tiles from an earlier map would be counted. BuildLesserBattle
 * prepares the scene 7 result screen in the same way.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 6, the campaign map, as the scene file builds it on top of the kept objects: the map's
/// reflector object (ReflectorBuilding, FieldConstruct, SecondaryMenu, Utils) with the prefabs of a
/// sector, a sea cell, a herald and the buildings, the road and wave tables, the Copycat panel, the
/// animated text and the curtains. Nothing has started yet: the caller may change the Store first.
/// </summary>
public class MapScene
{
    public FieldConstruct field;
    public ReflectorBuilding reflector;
    public SecondaryMenu menu;
    public CopycatIndicatorPanel copycat;
    public MapAuxilary auxilary;
    public Animator curtains;
    public Sprite[] whiteSprites, blackSprites;

    public static MapScene Build()
    {
        KeptObjects.Build();
        Host.StartScene(6);
        // The registry is static and outlives the scene, so clearing it here limits Sectors and
        // the herald counts to this map.
        MapTile.all.Clear();
        MapScene s = new MapScene();
        GameObject canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        s.curtains = SceneKit.Make<Animator>("Curtains", canvas.transform);
        GameObject reflectorObject = new GameObject("Reflector");
        reflectorObject.transform.SetParent(canvas.transform);

        s.auxilary = SceneKit.Make<MapAuxilary>("MapAuxilary", canvas.transform).Fill(15);

        s.copycat = SceneKit.Make<CopycatIndicatorPanel>("CopycatIndicatorPanel", canvas.transform).Fill();

        // The symbol prefab carries a RectTransform, a TMP_Text and a SymbolAnimated; the same
        // asset fills both slots of prefabSymbol.
        GameObject symbol = Host.Asset("Symbol", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<TMP_Text>();
            go.AddComponent<SymbolAnimated>();
        });
        AnimatedTextSimple animatedText = SceneKit.Make<AnimatedTextSimple>("AnimatedText", canvas.transform)
            .Set("prefabSymbol", new[] { symbol, symbol }).Fill();

        List<BlessingInterface> modeIcons = new List<BlessingInterface>();
        // Four mode icons; the sector panel tests expect the first two to show for an enemy sector
        // with modifications 4 and 5 revealed.
        for (int i = 0; i < 4; i++) modeIcons.Add(SceneKit.Make<BlessingInterface>("Mode" + i, canvas.transform).Fill());
        Text youWillFace = SceneKit.Make<Text>("YouWillFace", canvas.transform);
        GameObject floatingText = Host.Asset("FloatingText", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<TMP_Text>();
            go.AddComponent<FloatingText>();
        });

        // ReflectorBuilding, FieldConstruct, SecondaryMenu and Utils all sit on the one reflector
        // object.
        s.reflector = reflectorObject.AddComponent<ReflectorBuilding>();
        s.field = reflectorObject.AddComponent<FieldConstruct>();
        s.menu = reflectorObject.AddComponent<SecondaryMenu>();
        reflectorObject.AddComponent<Utils>();
        s.reflector.Set("modeIcons", modeIcons).Set("additionanlTextGo", youWillFace.gameObject)
            .Set("animatedTextSimple", animatedText).Set("copycatIndicatorPanel", s.copycat)
            .Set("floatingTextPrefab", floatingText).Fill(7);
        // The panel, both buttons and both banner sets start hidden, so the tests can see the map
        // turn on exactly the ones it needs.
        foreach (string hidden in new[] { "panel", "capButton", "useButton" }) s.reflector.Get<GameObject>(hidden).SetActive(false);
        foreach (string banners in new[] { "redbanners", "blueBanners" })
            foreach (GameObject banner in s.reflector.Get<GameObject[]>(banners)) banner.SetActive(false);
        s.copycat.Get<GameObject>("hintPanel").SetActive(false);
        s.menu.Set("curtains", s.curtains.gameObject);
        s.copycat.Set("fieldConstruct", s.field);

        // Five sprites per side. The board test expects index 4 for height 9 and the height itself
        // otherwise, so for example height 1 on an enemy cell uses blackSprites[1].
        s.whiteSprites = Sprites("White");
        s.blackSprites = Sprites("Black");
        // FieldConstruct receives every prefab, both sprite sets and the auxiliary before Fill, so
        // it has them all when the canvas wakes.
        s.field.Set("sectorPrefab", Sector()).Set("seaPrefab", Sea()).Set("heraldPrefab", Herald())
            .Set("blackBuildingPrefabs", Buildings("Black")).Set("whiteBuildingPrefabs", Buildings("White"))
            .Set("blackSprites", s.blackSprites).Set("whiteSprites", s.whiteSprites)
            .Set("mapAuxilary", s.auxilary).Fill();

        canvas.SetActive(true);
        return s;
    }

    static Sprite[] Sprites(string side)
    {
        Sprite[] sprites = new Sprite[5];
        // The tests compare these sprites by reference, so each one is a distinct object.
        for (int i = 0; i < 5; i++) sprites[i] = new Sprite { name = side + i };
        return sprites;
    }

    static SpriteRenderer Child(GameObject parent, string name)
    {
        // Creates a named child under parent and returns its new SpriteRenderer; roads, waves,
        // water, flag and beast all come from here.
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go.AddComponent<SpriteRenderer>();
    }

    static GameObject Sector() => Host.Asset("Sector", go =>
    {
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<MapTile>();
        // Ready starts hidden and becomes the readyIndicator that BlockHighlight toggles. One Road
        // renderer is shared by BlockHighlight and RoadController.
        GameObject ready = new GameObject("Ready");
        ready.transform.SetParent(go.transform);
        ready.SetActive(false);
        SpriteRenderer road = Child(go, "Road");
        go.AddComponent<BlockHighlight>().Set("readyIndicator", ready).Set("roadsSpriteRenderer", road);
        go.AddComponent<RoadController>().Set("roadSpriteRenderer", road);
    });

    static GameObject Sea() => Host.Asset("Sea", go =>
    {
        go.AddComponent<MapTile>();
        Animator animator = go.AddComponent<Animator>();
        animator.enabled = false;
        // Eight hidden wave renderers beside an Animator that starts disabled. The board test
        // expects a sea cell to turn on some of the first five.
        SpriteRenderer[] waves = new SpriteRenderer[8];
        for (int i = 0; i < 8; i++)
        {
            waves[i] = Child(go, "Wave" + i);
            waves[i].gameObject.SetActive(false);
        }
        go.AddComponent<WaveController>().Set("spriteRenderers", waves).Set("animator", animator)
            .Set("basicChieldRenderer", Child(go, "Water"));
    });

    static GameObject Herald() => Host.Asset("Herald", go =>
    {
        go.AddComponent<MapTile>();
        go.AddComponent<HeraldMap>().Set("spriteRendererFlag", Child(go, "Flag")).Set("spriteRendereBanner", Child(go, "Beast"));
    });

    static GameObject[] Buildings(string side)
    {
        // Three building prefabs per side, each carrying a MapTile so it registers like the other
        // tiles.
        GameObject[] buildings = new GameObject[3];
        for (int i = 0; i < 3; i++)
            buildings[i] = Host.Asset(side + "Building" + i, go => { go.AddComponent<SpriteRenderer>(); go.AddComponent<MapTile>(); });
        return buildings;
    }

    /// <summary>The sectors FieldConstruct built, by (column, row).</summary>
    public Dictionary<Vector2Int, BlockHighlight> Sectors()
    {
        // Only tiles with a BlockHighlight count as sectors, keyed by its coors field. A later
        // tile with the same coordinates replaces an earlier one.
        Dictionary<Vector2Int, BlockHighlight> sectors = new Dictionary<Vector2Int, BlockHighlight>();
        foreach (MapTile tile in MapTile.all)
            if (tile.GetComponent<BlockHighlight>() is BlockHighlight b) sectors[b.Get<Vector2Int>("coors")] = b;
        return sectors;
    }

    /// <summary>
    /// Rebuilds the lookup on every call and throws KeyNotFoundException when no sector has the
    /// given coordinates.
    /// </summary>
    public BlockHighlight Sector(int x, int y) => Sectors()[new Vector2Int(x, y)];

    /// <summary>Scene 7, the lesser battle's result screen, on top of the kept objects.</summary>
    public static LesserBattle BuildLesserBattle()
    {
        KeptObjects.Build();
        Host.StartScene(7);
        GameObject canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        Animator curtains = SceneKit.Make<Animator>("Curtains", canvas.transform);
        LesserBattle battle = SceneKit.Make<LesserBattle>("LesserBattle", canvas.transform);
        battle.Set("curtains", curtains.gameObject).Fill(2);
        GameObject[] situations = battle.Get<GameObject[]>("situations");
        // Both situations are hidden before activation, so the result test can see which one the
        // battle turns on.
        foreach (GameObject situation in situations) situation.SetActive(false);
        canvas.SetActive(true);
        return battle;
    }
}

/// <summary>Lets the tests find the objects the map builds: every copy of a map prefab registers here.</summary>
public class MapTile : MonoBehaviour
{
    /// <summary>
    /// Static, so entries outlive scenes. Only MapScene.Build clears it, and nothing removes
    /// destroyed tiles.
    /// </summary>
    public static readonly List<MapTile> all = new List<MapTile>();

    void Awake() => all.Add(this);
}
