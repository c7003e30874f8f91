/*
 * Returns the figure-set prefab and its backlight flag, both indexed by Store.FIGURE_SET_INDEX.
 * The flag is true for sets 0 and 1 and for the last four.
 */
using UnityEngine;

public class SetsVault : MonoBehaviour
{
    [SerializeField] private GameObject[] prefabsFigureSets;

    public GameObject ProvidePrefab()
    {
        return prefabsFigureSets[Store.FIGURE_SET_INDEX];
    }

    private readonly bool[] needBacklight = new bool[]
        { true, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, true, true, true };

    public bool NEED_BACKLIGHT => needBacklight[Store.FIGURE_SET_INDEX];
}
