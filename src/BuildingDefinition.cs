using UnityEngine;

/// <summary>
/// Bonus building of a domain: 0 castle, 1 obelisk, 2 academy.
/// </summary>
[System.Serializable]
public class BuildingDefinition
{
    public Vector2Int coor;
    public int hisIndex;
    public string Name;
    public int buildingIndex;
    public int clanIndex;
    public int turnsLeft;
    public int captureLimitLine;
}
