using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the campaign map when the scene starts: a sea tile or a sector for every cell of heights,
/// each sector coloured by Store.instanse.owner, with its road, its building and its clan herald,
/// then the campaign progress. Also sends a castle's Copycat to take a sector. Expects
/// ReflectorBuilding and SecondaryMenu on the same GameObject, and ChessClansKeeper and Store to
/// be started already.
/// </summary>
public class FieldConstruct : MonoBehaviour
{
    [Header("Префабы карты")]
    [Tooltip("Провинция: SpriteRenderer, коллайдер, BlockHighlight и RoadController")]
    [SerializeField] private GameObject sectorPrefab;
    [Tooltip("Клетка моря с WaveController")]
    [SerializeField] private GameObject seaPrefab;
    [Tooltip("Флаг клана с HeraldMap, ставится на домен клана")]
    [SerializeField] private GameObject heraldPrefab;
    [Tooltip("Постройки доменов Орды по buildingIndex: замок, обелиск, академия")]
    [SerializeField] private GameObject[] blackBuildingPrefabs;
    [Tooltip("Постройки доменов Белогорья по buildingIndex: замок, обелиск, академия")]
    [SerializeField] private GameObject[] whiteBuildingPrefabs;

    [Header("Спрайты провинций: высоты 0, 1, 2, домен, тайная провинция")]
    [SerializeField] private Sprite[] blackSprites;
    [SerializeField] private Sprite[] whiteSprites;

    [Header("Дороги")]
    [SerializeField] private Material whiteRoadMaterial;
    [SerializeField] private Material lavaRoadMaterial;
    [SerializeField] private MapAuxilary mapAuxilary;

    private ReflectorBuilding reflectorBuilding;
    private SecondaryMenu secondaryMenu;

    private const int DOMAIN = 3;
    private const int SEA = 4;
    private const int SECRET = 9;

    /// <summary>
    /// Height code of every map cell, [row, column], the same size as Store.instanse.owner:
    /// 0, 1, 2 wastelands from low to high, 3 a domain, 4 sea, 9 a secret province. The table holds
    /// the land; domains and secret provinces are laid on it at start from ChessClansKeeper and
    /// Store. Land rises with the distance from the water.
    /// </summary>
    public int[,] heights =
    {
        {4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4}, // 0
        {4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4}, // 1
        {4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4}, // 2
        {4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 0, 4, 4, 4, 4, 4, 4, 4, 4, 4}, // 3
        {4, 4, 4, 4, 4, 0, 0, 4, 4, 4, 0, 0, 0, 4, 4, 4, 0, 0, 0, 4}, // 4
        {4, 4, 4, 4, 0, 1, 0, 0, 4, 0, 1, 1, 0, 4, 4, 0, 1, 1, 0, 4}, // 5
        {4, 4, 4, 4, 4, 0, 1, 1, 0, 4, 1, 1, 1, 0, 0, 0, 0, 0, 1, 4}, // 6
        {4, 4, 4, 4, 4, 1, 1, 1, 0, 0, 1, 1, 1, 1, 1, 4, 4, 1, 0, 4}, // 7
        {4, 4, 0, 4, 4, 0, 1, 1, 1, 1, 1, 2, 1, 1, 1, 0, 4, 0, 0, 4}, // 8
        {4, 0, 0, 0, 0, 1, 2, 1, 1, 1, 1, 2, 2, 2, 1, 0, 0, 4, 4, 4}, // 9
        {4, 0, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 1, 1, 1, 1, 1, 0, 4, 4}, // 10
        {4, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 1, 1, 1, 1, 1, 0, 4, 4}, // 11
        {4, 0, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 1, 0, 0, 1, 1, 1, 4, 4}, // 12
        {4, 0, 0, 0, 1, 2, 2, 2, 2, 2, 2, 2, 1, 4, 0, 1, 1, 0, 4, 4}, // 13
        {4, 4, 4, 4, 0, 1, 2, 2, 2, 2, 2, 2, 1, 0, 4, 1, 2, 1, 0, 4}, // 14
        {4, 4, 4, 4, 1, 2, 2, 2, 2, 2, 2, 2, 1, 0, 0, 1, 1, 1, 0, 4}, // 15
        {4, 4, 4, 0, 0, 1, 2, 2, 2, 2, 2, 2, 1, 1, 1, 1, 1, 1, 0, 4}, // 16
        {4, 0, 0, 1, 1, 2, 2, 2, 2, 2, 2, 2, 1, 1, 1, 1, 1, 0, 4, 4}, // 17
        {4, 0, 1, 1, 1, 1, 2, 2, 2, 2, 2, 1, 1, 1, 1, 2, 1, 0, 4, 4}, // 18
        {4, 1, 1, 1, 2, 1, 1, 1, 1, 2, 2, 1, 1, 1, 1, 1, 1, 4, 4, 4}, // 19
        {4, 0, 1, 2, 2, 1, 1, 1, 1, 2, 2, 1, 0, 0, 1, 1, 1, 0, 4, 4}, // 20
        {4, 0, 1, 2, 1, 1, 0, 0, 1, 2, 2, 1, 4, 0, 1, 1, 0, 4, 4, 4}, // 21
        {4, 4, 1, 2, 2, 1, 0, 4, 1, 2, 2, 1, 0, 4, 0, 1, 1, 4, 4, 4}, // 22
        {4, 0, 1, 2, 1, 0, 4, 0, 1, 2, 1, 1, 0, 4, 1, 1, 0, 4, 4, 4}, // 23
        {4, 0, 1, 1, 2, 1, 4, 0, 1, 2, 1, 1, 0, 4, 0, 1, 1, 0, 4, 4}, // 24
        {4, 1, 1, 2, 1, 0, 4, 0, 1, 1, 1, 0, 4, 0, 1, 1, 1, 0, 4, 4}, // 25
        {4, 0, 0, 1, 2, 1, 4, 4, 1, 2, 1, 0, 4, 0, 1, 1, 1, 1, 4, 4}, // 26
        {4, 4, 1, 2, 1, 0, 4, 0, 1, 1, 0, 4, 0, 1, 1, 1, 1, 0, 4, 4}, // 27
        {4, 4, 0, 1, 2, 1, 0, 0, 1, 2, 1, 4, 0, 1, 1, 0, 0, 1, 0, 4}, // 28
        {4, 0, 1, 2, 1, 1, 1, 1, 1, 1, 0, 4, 0, 1, 1, 4, 1, 1, 0, 4}, // 29
        {4, 0, 1, 1, 2, 1, 1, 1, 1, 2, 1, 0, 4, 0, 1, 0, 0, 1, 0, 4}, // 30
        {4, 0, 1, 2, 2, 2, 2, 2, 2, 1, 1, 0, 4, 0, 1, 1, 1, 0, 4, 4}, // 31
        {4, 4, 0, 1, 2, 2, 2, 2, 2, 2, 1, 0, 4, 4, 0, 1, 1, 0, 4, 4}, // 32
        {4, 4, 1, 1, 1, 1, 2, 1, 1, 1, 1, 4, 0, 4, 1, 2, 1, 4, 4, 4}, // 33
        {4, 4, 0, 1, 1, 1, 2, 1, 1, 1, 1, 0, 4, 4, 0, 1, 1, 0, 4, 4}, // 34
        {4, 0, 1, 0, 0, 1, 2, 1, 0, 0, 0, 0, 4, 0, 1, 1, 1, 0, 4, 4}, // 35
        {4, 0, 1, 0, 4, 1, 2, 1, 0, 4, 4, 1, 0, 4, 0, 0, 1, 1, 4, 4}, // 36
        {4, 1, 1, 4, 0, 1, 2, 1, 4, 4, 0, 1, 0, 4, 4, 0, 1, 0, 4, 4}, // 37
        {4, 0, 1, 0, 4, 1, 2, 1, 0, 0, 0, 1, 1, 0, 4, 4, 0, 1, 0, 4}, // 38
        {4, 1, 1, 4, 0, 1, 2, 1, 1, 1, 1, 1, 1, 0, 0, 4, 0, 0, 4, 4}, // 39
        {4, 0, 1, 0, 4, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 4, 0, 4, 4}, // 40
        {4, 1, 1, 4, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 4, 4, 4, 4}, // 41
        {4, 0, 1, 0, 4, 0, 1, 1, 1, 1, 0, 0, 0, 0, 0, 4, 4, 4, 4, 4}, // 42
        {4, 0, 0, 0, 4, 0, 0, 0, 0, 0, 4, 4, 0, 4, 4, 4, 4, 4, 4, 4}, // 43
        {4, 4, 4, 4, 4, 4, 4, 4, 0, 4, 4, 4, 4, 0, 4, 4, 4, 4, 4, 4}, // 44
        {4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4}, // 45
        {4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4}  // 46
    };

    /// <summary>
    /// Sprite slot of each height code in blackSprites and whiteSprites.
    /// </summary>
    private readonly int[] spriteSlots = { 0, 1, 2, 3, 0, 0, 0, 0, 0, 4 };

    /// <summary>
    /// The Copycat's own chance to take a sector, indexed by the Inn level + 2: an Inn not yet built
    /// (-2, -1) leaves the castle's plain 25 %.
    /// </summary>
    private readonly float[] copycatWinProbability = { 0.25f, 0.25f, 0.3f, 0.35f, 0.4f, 0.45f, 0.5f, 0.55f };
    public float[] CopycatWinProbability => copycatWinProbability;

    private int blackHeights, whiteHeights, blackWastelands, whiteWastelands;

    void Start()
    {
        reflectorBuilding = GetComponent<ReflectorBuilding>();
        secondaryMenu = GetComponent<SecondaryMenu>();

        // Domains and secret provinces first, so the sectors are built with their codes.
        foreach (Vector2Int coors in ChessClansKeeper.instanse.DIC_DOMAINS.Keys)
        {
            heights[coors.y, coors.x] = DOMAIN;
        }
        foreach (Vector2Int coors in Store.instanse.DIC_INTERESTING.Keys)
        {
            heights[coors.y, coors.x] = SECRET;
        }

        for (int y = 0; y < heights.GetLength(0); y++)
        {
            for (int x = 0; x < heights.GetLength(1); x++)
            {
                if (heights[y, x] == SEA) { BuildSea(x, y); }
                else { BuildSector(x, y); }
            }
        }

        foreach (ClanDefinition clan in ChessClansKeeper.instanse.DIC_CLANS.Values)
        {
            Vector2Int coors = clan.domenCoors;
            GameObject herald = Instantiate(heraldPrefab, CalculatePosition(coors.x, coors.y), Quaternion.identity);
            herald.GetComponent<HeraldMap>().DelayedStart(clan.figureSetIndex, Store.instanse.owner[coors.y, coors.x] == 0);
        }

        reflectorBuilding.SetCampaignProgress(blackHeights, whiteHeights, blackWastelands, whiteWastelands);
    }

    /// <summary>
    /// Lower rows are drawn over higher ones; each row leaves room for the waves (+1 to +3), the
    /// road (+6) and the building (+7) of its cells.
    /// </summary>
    private int SortingOrder(int y) { return y * 10; }

    /// <summary>
    /// Rows step 0.25 down from 5.25 and odd rows sit half a cell to the right, as the neighbours in
    /// ReflectorBuilding.CheckNeighbors imply.
    /// </summary>
    private Vector3 CalculatePosition(int x, int y)
    {
        return new Vector3(-8.5f + x + (y % 2) * 0.5f, 5.25f - 0.25f * y, 0);
    }

    private void BuildSea(int x, int y)
    {
        // The sea is not the player's land, even in the starting rows, so no sector counts it as a neighbour.
        Store.instanse.owner[y, x] = 1;
        GameObject go = Instantiate(seaPrefab, CalculatePosition(x, y), Quaternion.identity);
        // MapAuxilary keys its tables (row, column).
        mapAuxilary.TryAddWaves(go, new Vector2Int(y, x), SortingOrder(y));
    }

    /// <summary>
    /// A white sector shows its own road; a black one shows lava, and its building keeps the white
    /// version hidden for BlockHighlight to show on hover.
    /// </summary>
    private void BuildSector(int x, int y)
    {
        int order = SortingOrder(y);
        int height = heights[y, x];
        bool white = Store.instanse.owner[y, x] == 0;
        bool domain = height == DOMAIN;
        GameObject go = Instantiate(sectorPrefab, CalculatePosition(x, y), Quaternion.identity);
        SpriteRenderer spriteRenderer = go.GetComponent<SpriteRenderer>();
        spriteRenderer.sortingOrder = order;
        GameObject onDecor = null;
        GameObject offDecor = null;

        if (white)
        {
            spriteRenderer.sprite = whiteSprites[spriteSlots[height]];
            mapAuxilary.TryAddRoads(go, new Vector2Int(y, x), order, whiteRoadMaterial);
            if (domain) { PlaceBuilding(whiteBuildingPrefabs, x, y); whiteHeights++; }
            else { whiteWastelands++; }
        }
        else
        {
            spriteRenderer.sprite = blackSprites[spriteSlots[height]];
            mapAuxilary.AddLavaRoad(go, new Vector2Int(y, x), order, lavaRoadMaterial);
            if (domain)
            {
                onDecor = PlaceBuilding(blackBuildingPrefabs, x, y);
                offDecor = PlaceBuilding(whiteBuildingPrefabs, x, y);
                offDecor.SetActive(false);
                blackHeights++;
            }
            else { blackWastelands++; }
        }
        // Only the player's own buildings show the ready mark.
        go.GetComponent<BlockHighlight>().DelayedStart(reflectorBuilding, x, y, white && domain, white, onDecor, offDecor, this, mapAuxilary);
    }

    private GameObject PlaceBuilding(GameObject[] prefabs, int x, int y)
    {
        GameObject building = Instantiate(prefabs[ChessClansKeeper.instanse.DIC_DOMAINS[new Vector2Int(x, y)].buildingIndex], CalculatePosition(x, y), Quaternion.identity);
        building.GetComponent<SpriteRenderer>().sortingOrder = SortingOrder(y) + 7;
        return building;
    }

    /// <summary>
    /// The white version of a sector's sprite, shown while the pointer is over a black sector.
    /// </summary>
    public Sprite GetFreedomSprite(Vector2Int coors)
    {
        return whiteSprites[spriteSlots[heights[coors.y, coors.x]]];
    }

    /// <summary>
    /// The castle's Copycat picks its own target among the Horde's wastelands next to the player's
    /// sectors (never a domain) and wins with the Inn's chance plus the hunt and story bonuses, as
    /// CopycatIndicatorPanel shows them. A win takes the sector; either way scene 7 shows the result.
    /// </summary>
    public void LesserHeroTryCap()
    {
        List<Vector2Int> targets = new List<Vector2Int>();
        for (int y = 0; y < heights.GetLength(0); y++)
        {
            for (int x = 0; x < heights.GetLength(1); x++)
            {
                if (heights[y, x] != SEA && heights[y, x] != DOMAIN && Store.instanse.owner[y, x] == 1 && TouchesPlayer(x, y))
                {
                    targets.Add(new Vector2Int(x, y));
                }
            }
        }

        float chance = copycatWinProbability[Store.TEMPLES[(int)Job.Copycat] + 2] + Store.COPYCAT_EFFECTIVNESS[0] + Store.COPYCAT_EFFECTIVNESS[1];
        Store.LESSER_WIN = targets.Count > 0 && Random.Range(0f, 1f) < chance;
        if (Store.LESSER_WIN)
        {
            Vector2Int target = targets[Random.Range(0, targets.Count)];
            // AddOneSector takes (row, column).
            Store.instanse.AddOneSector(new Vector2Int(target.y, target.x));
            Store.instanse.SaveD();
        }
        secondaryMenu.StartLesserBattle();
    }

    /// <summary>
    /// The same neighbours as ReflectorBuilding.CheckNeighbors, skipping cells off the map.
    /// </summary>
    private bool TouchesPlayer(int x, int y)
    {
        int left = y % 2 != 0 ? x : x - 1;
        for (int row = y - 1; row <= y + 1; row += 2)
        {
            for (int col = left; col <= left + 1; col++)
            {
                if (row >= 0 && row < heights.GetLength(0) && col >= 0 && col < heights.GetLength(1) && Store.instanse.owner[row, col] == 0) { return true; }
            }
        }
        return false;
    }
}
