/*
 * Sets the scene's sun rotation and spawns a landscape prefab at start, picking both from parallel
 * arrays by one index.
 */
using UnityEngine;

public class HuntEnvironment : MonoBehaviour //скрипт окружени, для оформленич формы
{
    [Tooltip("Указать ссылку на возможные префабы декораци")]
    [SerializeField] private GameObject[] possibleLandscapePrefabs;
    [Tooltip("Разные локации смотрятся лучше с разным освешением поэтому задаем его тут")]
    [SerializeField] private Vector3[] directionalLightRotations;
    [Tooltip("Указать ссылку на солнечный свет")]
    [SerializeField] private Transform dirLightTransform;

    private void Start()
    {
        ChoseLandscape();
    }

    private void ChoseLandscape()
    {
        // The index is fixed at 2, so both arrays need at least three entries and the same
        // landscape is used every time.
        int chosedLandscape = 2;

        dirLightTransform.rotation = Quaternion.Euler(directionalLightRotations[chosedLandscape]);
        Instantiate(possibleLandscapePrefabs[chosedLandscape]);
    }
}
