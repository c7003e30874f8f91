using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The objects of the first scene that the game keeps across scene loads (DontDestroyOnLoad), built
/// as that scene holds them: the save (Store), the texts, the statistics, the sound bank, the
/// province modifiers and the clans. Also the main camera with the conversations, which every
/// scene has.
/// </summary>
public static class KeptObjects
{
    /// <summary>Every sound the scripts ask the bank for by name.</summary>
    public static readonly string[] SoundNames =
    {
        "AbsorbPowerUp", "AccentBoss", "AccentChain", "BattleCry", "BodyDrop", "Bom", "ButtonClick", "BuySound", "Crossbow",
        "DeactivateSupport", "DestroyBlack", "EarthShake", "EnchanterCast", "Explode", "FallInTrap", "GhostHeHe",
        "GhostPostulate", "Kill", "LastLine", "Laughter", "Lava", "LeaveMeFemale", "LeaveMeMale", "MoveHero",
        "MoveLine", "Oh No", "RespectBreak", "RocketLaunch", "SmashByBrick", "Summon", "TargetComplete",
        "Teleport", "TrapAbsorbtion", "Use", "WallHit"
    };

    /// <summary>
    /// Each clan's home domain on the campaign map, as (column, row), and its building: 0 castle,
    /// 1 obelisk, 2 academy, and the domain's name is the clan's. Clans 0 and 8, sworn to Whitehills,
    /// hold castles in the land the player starts with. No domain stands on a secret province.
    /// </summary>
    static readonly (int col, int row, int building)[] domains =
    {
        (10, 5, 0), (12, 8, 1), (6, 9, 2), (16, 10, 1), (3, 11, 2), (9, 13, 0), (16, 14, 1), (2, 17, 2),
        (17, 5, 0), (7, 18, 1), (15, 19, 2), (3, 21, 0), (9, 22, 1), (14, 24, 2), (3, 26, 0), (9, 28, 1),
        (13, 29, 2), (5, 31, 0), (15, 33, 1), (6, 35, 2), (10, 39, 0), (5, 41, 1), (8, 43, 2)
    };

    /// <summary>A scene's main camera; it carries the conversations that ConstantRepository reads.</summary>
    public static Camera MainCamera()
    {
        Camera camera = SceneKit.Make<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.gameObject.AddComponent<ConversationsCarrier>();
        camera.transform.position = new Vector3(0, 10, -10);
        return camera;
    }

    /// <summary>Builds the kept objects and wakes them in the scene's order.</summary>
    public static void Build()
    {
        MainCamera();
        SceneKit.Make<ConstantRepository>("ConstantRepository");
        SceneKit.Make<Observer>("Observer");

        GameObject soundRoot = new GameObject("AudioRepository");
        soundRoot.SetActive(false);
        AudioRepository audio = soundRoot.AddComponent<AudioRepository>();
        List<AudioDefinition> sounds = new List<AudioDefinition>();
        foreach (string name in SoundNames)
            sounds.Add(new AudioDefinition { name = name, clip = new AudioClip { name = name }, randomPintch = 0.1f, volumeLevel = 1 });
        audio.Set("audioDefinitions", sounds.ToArray()).Fill(8);
        soundRoot.SetActive(true);

        SceneKit.Make<SturmModificator>("SturmModificator");

        GameObject storeRoot = new GameObject("GameKeeper");
        storeRoot.SetActive(false);
        storeRoot.AddComponent<RandomSituationsGenerator>();
        storeRoot.AddComponent<Store>().Fill(64);
        storeRoot.SetActive(true);

        GameObject clansRoot = new GameObject("ChessClansKeeper");
        clansRoot.SetActive(false);
        List<ClanDefinition> clans = new List<ClanDefinition>();
        List<BuildingDefinition> buildings = new List<BuildingDefinition>();
        for (int i = 0; i < domains.Length; i++)
        {
            Vector2Int coor = new Vector2Int(domains[i].col, domains[i].row);
            clans.Add(new ClanDefinition { figureSetIndex = i, domenCoors = coor, bannerIndex = i < 5 ? i : i + 1 });
            buildings.Add(new BuildingDefinition { coor = coor, hisIndex = i, buildingIndex = domains[i].building, captureLimitLine = 400 + 100 * domains[i].building });
        }
        clansRoot.AddComponent<ChessClansKeeper>()
            .Set("clanDefinitions", clans.ToArray())
            .Set("buildingDefinitions", buildings.ToArray())
            .Fill(domains.Length + 1);
        clansRoot.SetActive(true);
    }
}
