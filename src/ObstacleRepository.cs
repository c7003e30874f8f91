/*
 * Supplies sets of barricade prefabs: either a random three-prefab row from a fixed table or a
 * fixed starting pair.
 */
using UnityEngine;

public class ObstacleRepository : MonoBehaviour
{
    [SerializeField] private GameObject[] barricadePrefabs;
    /// <summary>
    /// Every index must be below barricadePrefabs.Length, so at least seven prefabs are needed.
    /// </summary>
    private int[,] variants = new int[,] { { 1,3,6 }, { 0,2,5}, { 2,4,5}, { 3, 4,6}, { 0,4,2} };

    public GameObject[] GetBarricades()
	{
        // The int Random.Range excludes its maximum, so it picks rows 0 to 4; row 2, for example,
        // yields prefabs 2, 4 and 5.
        int n = Random.Range(0, variants.GetLength(0));
        GameObject[] result = new GameObject[variants.GetLength(1)];
        for (int i = 0; i < result.Length; i++)
        {
            result[i] = barricadePrefabs[variants[n, i]];
        }
        return result;
	}

    public GameObject[] GetInitialBarricades()
    {
        return new GameObject[]{ barricadePrefabs[3], barricadePrefabs[6]};
    }
}
