/*
 * Configures per-tile wave animations and road sprites on map objects, using fixed coordinate
 * tables stored inside the component. A caller passes each tile's GameObject, its grid coordinates
 * and a sorting order. For waves, the coordinate is looked up in DIC_WAVES, and the number found
 * there selects an index array from DIC_INDEXES. For roads, the coordinate is looked up in
 * DIC_ROADS, which selects an entry of roadSprites. Coordinates missing from a table fall back to
 * default behaviour instead of failing: no extra wave layers, or emptySprite.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no per-tile state between calls; currentWaveController and timeIndex are overwritten on
/// every use, so results depend only on the arguments, the inspector arrays and the random draw.
/// The inspector arrays must be large enough for the indices the tables and code produce.
/// possibleDelays needs at least 5 entries, and roadSprites needs at least 15, because the largest
/// value in DIC_ROADS is 14.
/// </summary>
public class MapAuxilary : MonoBehaviour
{
    #region Вспомогательные волны

    // Текущий сценарий волн , для применения задержки и т.д.
    private WaveController currentWaveController;

    // ТОЛЬКО ПОЛОЖИТЕЛЬНЫЕ ЧЗИСЛА
    // Указать возможные варианты её времени использования 
    [SerializeField] private float[] possibleDelays = new float[] { 0f, 0.25f, 0.5f, 0.75f, 1f };

    // Индекс случайно выбранной задержки
    private int timeIndex;

    #endregion

    #region Вспомогательные дороги
    // Указать возможные спрайты дорог + блэк дорогу
    [Tooltip("Указать возможные спрайты дорог")]
    [SerializeField] private Sprite[] roadSprites;
    // Обычная чёрная дорога
    [Tooltip("Указать стандартный спрайт черной дороги")]
    [SerializeField] private Sprite blackRoadSprite;
    // Спрайт пустышка для клеток без дорог
    [Tooltip("Спрайт пустышка для клеток где дорог нет")]
    [SerializeField] private Sprite emptySprite;
    #endregion



    // Важный словарь для попадания места волны
    private Dictionary<Vector2Int, int> DIC_WAVES = new Dictionary<Vector2Int, int>()
    {
        {new Vector2Int(37,8), 14},
        {new Vector2Int(36,9), 8},
        {new Vector2Int(36,10), 12},
        {new Vector2Int(37,9), 16},
        {new Vector2Int(22,7), 12},
        {new Vector2Int(23,6), 28},
        {new Vector2Int(24,6), 27},
        {new Vector2Int(26,6), 9},
        {new Vector2Int(27,6), 11},
        {new Vector2Int(26,7), 10},
        {new Vector2Int(25,6), 20},
        {new Vector2Int(13,13), 13},
        {new Vector2Int(14,14), 15},
        {new Vector2Int(7,15), 13},
        {new Vector2Int(7,16), 12},
        {new Vector2Int(8,16), 25},
        {new Vector2Int(29,15), 8},
        {new Vector2Int(36,4), 12},
        {new Vector2Int(37,3), 27},
        {new Vector2Int(38,4), 26},
        {new Vector2Int(39,3), 27},
        {new Vector2Int(40,4), 26},
        {new Vector2Int(41,3), 27},
        {new Vector2Int(42,4), 29},
        {new Vector2Int(21,12), 13},
        {new Vector2Int(22,13), 29},
        {new Vector2Int(23,13), 26},
        {new Vector2Int(24,13), 28},
        {new Vector2Int(25,12), 28},
        {new Vector2Int(26,12), 28},
        {new Vector2Int(27,11), 28},
        {new Vector2Int(28,11), 27},
        {new Vector2Int(29,11), 29},
        {new Vector2Int(30,12), 29},
        {new Vector2Int(32,12), 3},
        {new Vector2Int(33,11), 9},
        {new Vector2Int(34,12), 2},
        {new Vector2Int(35,12), 23},
        {new Vector2Int(36,13), 29},
        {new Vector2Int(37,13), 29},
        {new Vector2Int(38,14), 25},
        {new Vector2Int(38,15), 29},
        {new Vector2Int(39,15), 29},
        {new Vector2Int(40,16), 29},
        {new Vector2Int(31,12), 20},
        {new Vector2Int(32,13), 0},
        {new Vector2Int(33,13), 10},
        {new Vector2Int(34,13), 1},
        {new Vector2Int(37,14), 24},
        {new Vector2Int(41,16), 20},
        {new Vector2Int(42,0), 5},
        {new Vector2Int(43,0), 0},
        {new Vector2Int(44,1), 0},
        {new Vector2Int(45,1), 4},
        {new Vector2Int(45,2), 4},
        {new Vector2Int(45,3), 4},
        {new Vector2Int(45,5), 4},
        {new Vector2Int(45,6), 4},
        {new Vector2Int(44,2), 8},
        {new Vector2Int(44,3), 8},
        {new Vector2Int(44,6), 8},
        {new Vector2Int(44,7), 8},
        {new Vector2Int(43,4), 20},
        {new Vector2Int(44,4), 3},
        {new Vector2Int(44,5), 0},
        {new Vector2Int(46,8), 4},
        {new Vector2Int(45,9), 4},
        {new Vector2Int(44,11), 4},
        {new Vector2Int(46,13), 4},
        {new Vector2Int(43,15), 4},
        {new Vector2Int(44,9), 8},
        {new Vector2Int(43,10), 8},
        {new Vector2Int(43,11), 8},
        {new Vector2Int(42,15), 8},
        {new Vector2Int(45,7), 0},
        {new Vector2Int(45,8), 3},
        {new Vector2Int(44,10), 3},
        {new Vector2Int(43,13), 3},
        {new Vector2Int(44,14), 3},
        {new Vector2Int(43,14), 3},
        {new Vector2Int(42,16), 3},
        {new Vector2Int(45,13), 3},
        {new Vector2Int(44,12), 0},
        {new Vector2Int(45,12), 0},
        {new Vector2Int(42,17), 4},
        {new Vector2Int(41,17), 3},
        {new Vector2Int(40,18), 3},
        {new Vector2Int(39,18), 3},
        {new Vector2Int(38,19), 7},
        {new Vector2Int(35,18), 7},
        {new Vector2Int(29,19), 7},
        {new Vector2Int(25,18), 7},
        {new Vector2Int(20,18), 7},
        {new Vector2Int(15,19), 7},
        {new Vector2Int(11,18), 7},
        {new Vector2Int(7,19), 7},
        {new Vector2Int(5,19), 7},
        {new Vector2Int(36,18), 9},
        {new Vector2Int(33,17), 9},
        {new Vector2Int(26,18), 9},
        {new Vector2Int(22,17), 9},
        {new Vector2Int(19,17), 9},
        {new Vector2Int(12,18), 9},
        {new Vector2Int(6,19), 9},
        {new Vector2Int(32,18), 3},
        {new Vector2Int(31,18), 3},
        {new Vector2Int(30,19), 3},
        {new Vector2Int(21,17), 3},
        {new Vector2Int(18,18), 3},
        {new Vector2Int(17,18), 3},
        {new Vector2Int(16,19), 3},
        {new Vector2Int(9,18), 3},
        {new Vector2Int(8,19), 3},
        {new Vector2Int(9,17), 13},
        {new Vector2Int(10,18), 22},
        {new Vector2Int(37,18), 2},
        {new Vector2Int(34,18), 2},
        {new Vector2Int(27,18), 2},
        {new Vector2Int(28,19), 2},
        {new Vector2Int(23,17), 2},
        {new Vector2Int(24,18), 2},
        {new Vector2Int(13,18), 2},
        {new Vector2Int(14,19), 2},
        {new Vector2Int(4,19), 2},
        {new Vector2Int(15,3), 15},
        {new Vector2Int(14,3), 24},
        {new Vector2Int(15,2), 16},
        {new Vector2Int(16,2), 11},
        {new Vector2Int(14,2), 8},
        {new Vector2Int(15,1), 30},
        {new Vector2Int(41,0), 10},
        {new Vector2Int(39,0), 10},
        {new Vector2Int(37,0), 10},
        {new Vector2Int(33,1), 10},
        {new Vector2Int(25,0), 10},
        {new Vector2Int(22,1), 10},
        {new Vector2Int(19,0), 10},
        {new Vector2Int(11,0), 10},
        {new Vector2Int(40,0), 5},
        {new Vector2Int(38,0), 5},
        {new Vector2Int(36,0), 5},
        {new Vector2Int(30,0), 5},
        {new Vector2Int(26,0), 5},
        {new Vector2Int(24,0), 5},
        {new Vector2Int(20,0), 5},
        {new Vector2Int(18,0), 5},
        {new Vector2Int(12,0), 5},
        {new Vector2Int(10,0), 5},
        {new Vector2Int(35,0), 1},
        {new Vector2Int(34,1), 1},
        {new Vector2Int(29,0), 1},
        {new Vector2Int(28,1), 16},
        {new Vector2Int(27,1), 12},
        {new Vector2Int(23,0), 1},
        {new Vector2Int(17,0), 1},
        {new Vector2Int(16,1), 1},
        {new Vector2Int(9,0), 1},
        {new Vector2Int(8,1), 1},
        {new Vector2Int(7,1), 1},
        {new Vector2Int(31,0), 0},
        {new Vector2Int(32,1), 0},
        {new Vector2Int(21,0), 0},
        {new Vector2Int(27,0), 0},
        {new Vector2Int(14,1), 0},
        {new Vector2Int(13,0), 0},
        {new Vector2Int(6,2), 6},
        {new Vector2Int(7,3), 6},
        {new Vector2Int(2,5), 6},
        {new Vector2Int(2,6), 6},
        {new Vector2Int(3,7), 6},
        {new Vector2Int(1,10), 6},
        {new Vector2Int(2,12), 6},
        {new Vector2Int(4,14), 6},
        {new Vector2Int(2,16), 6},
        {new Vector2Int(2,17), 6},
        {new Vector2Int(2,18), 6},
        {new Vector2Int(5,3), 5},
        {new Vector2Int(5,8), 23},
        {new Vector2Int(6,9), 15},
        {new Vector2Int(7,4), 10},
        {new Vector2Int(6,4), 0},
        {new Vector2Int(4,4), 1},
        {new Vector2Int(3,4), 1},
        {new Vector2Int(3,11), 11},
        {new Vector2Int(4,7), 11},
        {new Vector2Int(3,5), 11},
        {new Vector2Int(8,3), 11},
        {new Vector2Int(8,4), 11},
        {new Vector2Int(7,2), 2},
        {new Vector2Int(5,13), 11},
        {new Vector2Int(5,14), 11},
        {new Vector2Int(3,16), 11},
        {new Vector2Int(3,6), 2},
        {new Vector2Int(4,8), 2},
        {new Vector2Int(2,11), 2},
        {new Vector2Int(3,12), 2},
        {new Vector2Int(4,13), 2},
        {new Vector2Int(3,18), 2},
        {new Vector2Int(4,9), 1},
        {new Vector2Int(3,9), 1},
        {new Vector2Int(2,10), 1},
        {new Vector2Int(4,15), 1},
        {new Vector2Int(3,15), 1},
        {new Vector2Int(3,17), 11}
    };

    // Индексы по тайл слоям для определённой волны. Вариации комбинаций
    private Dictionary<int, int[]> DIC_INDEXES = new Dictionary<int, int[]>()
    {
        {0, new int[]{0}},
        {1, new int[]{1}},
        {2, new int[]{2}},
        {3, new int[]{3}},
        {4, new int[]{4}},
        {5, new int[]{5}},
        {6, new int[]{6}},
        {7, new int[]{7}}, 

        {8, new int[]{0,3}},
        {9, new int[]{2,3}},
        {10, new int[]{0,1}},
        {11, new int[]{1,2}},

        {12, new int[]{0,1,3}},
        {13, new int[]{0,2,3}},
        {14, new int[]{1,2,3}},
        {15, new int[]{1,2,0}},

        {16, new int[]{1,4}},
        {17, new int[]{1,7}},
        {18, new int[]{3,5}},
        {19, new int[]{3,6}},
        {20, new int[]{0,7}},
        {21, new int[]{0,6}},
        {22, new int[]{2,4}},
        {23, new int[]{2,5}},

        {24, new int[]{0,3,6}},
        {25, new int[]{1,2,4}},
        {26, new int[]{0,1,7}},
        {27, new int[]{2,3,5}},

        {28, new int[]{1,3}},
        {29, new int[]{0,2}},
        {30, new int[]{4,6}}
    };

    // индивидуальные дороги
    // Ключ - координаты , значение - индекс типа дороги
    private Dictionary<Vector2Int, int> DIC_ROADS = new Dictionary<Vector2Int, int>()
    {
        {new Vector2Int(39,2),9},
        {new Vector2Int(38,3),1},
        {new Vector2Int(37,2),3},
        {new Vector2Int(36,3),9},
        {new Vector2Int(35,3),1},
        {new Vector2Int(34,3),3},
        {new Vector2Int(33,3),9},
        {new Vector2Int(32,4),9},
        {new Vector2Int(31,4),6},
        {new Vector2Int(30,4),10},
        {new Vector2Int(29,3),13},
        {new Vector2Int(30,5),2},
        {new Vector2Int(33,6),3},
        {new Vector2Int(34,7),1},

        {new Vector2Int(31,5),0},
        {new Vector2Int(30,6),2},
        {new Vector2Int(31,6),10},
        {new Vector2Int(32,7),6},

        {new Vector2Int(35,6),9},
        {new Vector2Int(36,6),9},
        {new Vector2Int(37,5),9},
        {new Vector2Int(38,5),3},
        {new Vector2Int(39,5),10},
        {new Vector2Int(40,6),10},
        {new Vector2Int(41,6),10},
        {new Vector2Int(42,7),0},
        {new Vector2Int(41,7),8},

        {new Vector2Int(40,7),13},
        {new Vector2Int(42,8),0},
        {new Vector2Int(41,8),2},
        {new Vector2Int(42,9),0},
        {new Vector2Int(41,9),9},
        {new Vector2Int(40,10),9},
        {new Vector2Int(39,10),9},
        {new Vector2Int(38,11),2},

        {new Vector2Int(39,11),14},
        {new Vector2Int(31,7),9},
        {new Vector2Int(29,8),9},
        {new Vector2Int(31,8),10},
        {new Vector2Int(30,8),5},
        {new Vector2Int(28,9),9},
        {new Vector2Int(27,9),9},
        {new Vector2Int(26,10),9},
        {new Vector2Int(25,10),1},

        {new Vector2Int(24,10),10},
        {new Vector2Int(23,9),10},
        {new Vector2Int(22,9),8},
        {new Vector2Int(21,8),7},
        {new Vector2Int(20,9),9},
        {new Vector2Int(19,9),8},
        {new Vector2Int(20,10),14},
        {new Vector2Int(23,8),12},
        {new Vector2Int(20,8),10},

        {new Vector2Int(19,7),10},
        {new Vector2Int(18,7),10},
        {new Vector2Int(17,6),10},
        {new Vector2Int(16,6),8},
        {new Vector2Int(17,5),6},
        {new Vector2Int(18,5),9},
        {new Vector2Int(19,4),0},
        {new Vector2Int(18,4),2},
        {new Vector2Int(19,3),9},
        {new Vector2Int(20,3),9},

        {new Vector2Int(15,5),10},
        {new Vector2Int(14,5),10},
        {new Vector2Int(13,4),7},
        {new Vector2Int(12,4),10},
        {new Vector2Int(11,3),2},
        {new Vector2Int(12,3),0},
        {new Vector2Int(11,2),13},
        {new Vector2Int(12,5),9},

        {new Vector2Int(11,5),9},
        {new Vector2Int(10,6),11},
        {new Vector2Int(18,9),10},
        {new Vector2Int(17,8),3},
        {new Vector2Int(16,9),6},
        {new Vector2Int(15,9),9},
        {new Vector2Int(14,10),9},
        {new Vector2Int(13,10),5},

        {new Vector2Int(12,11),9},
        {new Vector2Int(11,11),5},
        {new Vector2Int(10,12),9},
        {new Vector2Int(9,12),6},
        {new Vector2Int(8,13),9},
        {new Vector2Int(7,13),2},
        {new Vector2Int(8,14),10},
        {new Vector2Int(8,12),10},

        {new Vector2Int(7,11),10},
        {new Vector2Int(6,11),10},
        {new Vector2Int(14,11),10},
        {new Vector2Int(15,11),10},
        {new Vector2Int(16,12),10},
        {new Vector2Int(17,12),10},

        {new Vector2Int(18,13),10},
        {new Vector2Int(19,13),7},
        {new Vector2Int(20,14),0},
        {new Vector2Int(19,14),5},
        {new Vector2Int(20,15),10},
        {new Vector2Int(18,15),9},
        {new Vector2Int(17,15),2},
        {new Vector2Int(18,16),10},

        {new Vector2Int(19,16),0},
        {new Vector2Int(18,17),9},
        {new Vector2Int(17,17),1},
        {new Vector2Int(16,17),7},
        {new Vector2Int(15,17),1},
        {new Vector2Int(14,17),10},
        {new Vector2Int(13,16),3},
        {new Vector2Int(12,17),1},

        {new Vector2Int(11,16),10},
        {new Vector2Int(10,16),3},
        {new Vector2Int(9,16),9},
        {new Vector2Int(8,17),9},
        {new Vector2Int(7,17),9},
        {new Vector2Int(6,18),1},
        {new Vector2Int(21,15),1},
        {new Vector2Int(22,15),9},

        {new Vector2Int(23,14),9},
        {new Vector2Int(24,14),3},
        {new Vector2Int(25,14),10},
        {new Vector2Int(26,15),6},
        {new Vector2Int(27,14),9},
        {new Vector2Int(25,15),2},
        {new Vector2Int(26,16),10},

        {new Vector2Int(27,16),10},
        {new Vector2Int(28,17),0},
        {new Vector2Int(27,17),2},
        {new Vector2Int(28,18),8},
        {new Vector2Int(29,18),1},
        {new Vector2Int(30,18),9},
        {new Vector2Int(31,17),9},
        {new Vector2Int(32,17),9},

        {new Vector2Int(33,16),9},
        {new Vector2Int(34,16),9},
        {new Vector2Int(35,15),3},
        {new Vector2Int(36,16),10}
    };

    /// <summary>
    /// Every call ends by starting a random-delay animation on the tile's WaveController, whether
    /// or not the coordinate has a wave entry. The object passed in must carry a WaveController,
    /// since the result of GetComponent is used without a check. Tiles listed in DIC_WAVES
    /// additionally get their layer index array handed over first.
    /// </summary>
    public void TryAddWaves(GameObject go, Vector2Int coors, int sortingOrder)
    {
        // Stored in a field only for the length of this call. Each new tile replaces it, so it
        // refers to the tile handled most recently.
        currentWaveController = go.GetComponent<WaveController>();

        // The lookup is two-step: coordinate to combination number, then combination number to
        // index array. Example: (37,8) maps to 14, and DIC_INDEXES[14] is {1,2,3}. Likewise (45,1)
        // maps to 4, giving {4}. Every value in DIC_WAVES lies between 0 and 30, and DIC_INDEXES
        // has a key for each of those, so the inner lookup cannot miss for the listed coordinates.
        // This call comes before StartRandomAnimation, so the controller already has its indices
        // when the animation is started.
        if(DIC_WAVES.ContainsKey(coors) == true) { currentWaveController.DelayerStart(sortingOrder, DIC_INDEXES[DIC_WAVES[coors]]); }

        // The delay is drawn fresh for each tile, so neighbouring tiles with the same wave layers
        // still start at different moments.
        currentWaveController.StartRandomAnimation(GetRandomTime(), sortingOrder);
    }

    /// <summary>
    /// Picks one of the first five configured delays with equal probability. The chosen position is
    /// left in timeIndex.
    /// </summary>
    private float GetRandomTime()
    {
        // The integer overload of Random.Range excludes its upper bound, so the result is 0 to 4.
        // Any entries of possibleDelays beyond index 4 are never chosen. An array shorter than
        // five can be indexed out of range.
        timeIndex = UnityEngine.Random.Range(0, 5);

        // With the default array, a draw of 2 returns 0.5f, and a draw of 4 returns 1f.
        return possibleDelays[timeIndex];
    }

    /// <summary>
    /// Gives the tile's RoadController exactly one DelayedStart call, either with the road sprite
    /// for this coordinate or with the placeholder sprite. Cells without roads are therefore
    /// initialised too, with the same sorting order and material. The object must carry a
    /// RoadController.
    /// </summary>
    public void TryAddRoads(GameObject go, Vector2Int coors, int sortingOrder, Material provinceMaterial)
    {
        // The Vector2Int keys compare by value, so a freshly constructed coordinate matches the
        // table entry.
        if (DIC_ROADS.ContainsKey(coors))
        {
            // The dictionary value is a position in roadSprites. Example: (29,3) maps to 13 and
            // uses roadSprites[13], while (31,5) maps to 0 and uses roadSprites[0].
            go.GetComponent<RoadController>().DelayedStart(roadSprites[DIC_ROADS[coors]], sortingOrder, provinceMaterial);
        }
        else
        {
            // Unlisted coordinates still receive a sprite, so every tile goes through the same
            // start path.
            go.GetComponent<RoadController>().DelayedStart(emptySprite, sortingOrder, provinceMaterial);
        }
    }

    /// <summary>
    /// Uses the same coordinate-to-sprite choice as TryAddRoads but only returns the sprite.
    /// Nothing is changed on any object, so callers can query a tile's road sprite without a
    /// GameObject.
    /// </summary>
    public Sprite GetWhiteRoadSprite(Vector2Int coors)
    {
        // Must follow the same rule as TryAddRoads, so that the returned sprite equals the one a
        // tile would be given there.
        if (DIC_ROADS.ContainsKey(coors))
        {
            // Example: (39,11) maps to 14, the largest index in DIC_ROADS, and returns
            // roadSprites[14].
            return roadSprites[DIC_ROADS[coors]];
        }
        else
        {
            // Coordinates with no road get the placeholder rather than null.
            return emptySprite;
        }
    }

    /// <summary>
    /// Uses DIC_ROADS only to decide whether a cell has a road at all. The stored sprite index is
    /// ignored, and every road cell gets the single blackRoadSprite. Example: (31,5) maps to 0 and
    /// (39,11) maps to 14, yet both receive blackRoadSprite.
    /// </summary>
    public void AddLavaRoad(GameObject go, Vector2Int coors, int sortingOrder, Material provinceMaterial)
    {
        // The same membership test as in TryAddRoads, so road and non-road cells are split
        // identically in both methods.
        if (DIC_ROADS.ContainsKey(coors))
        {
            // Because one sprite replaces the per-cell variants, this branch never reads
            // roadSprites. It works even when that array is smaller than the table requires.
            go.GetComponent<RoadController>().DelayedStart(blackRoadSprite, sortingOrder, provinceMaterial);
        }
        else
        {
            // Non-road cells are started with the placeholder, exactly as in TryAddRoads.
            go.GetComponent<RoadController>().DelayedStart(emptySprite, sortingOrder, provinceMaterial);
        }
    }
}
