/*
 * For each source transform, casts a ray three units straight down on the Barricades layer and
 * destroys the game object of the nearest collider it hits.
 */
using UnityEngine;

public class TestRaycasting : MonoBehaviour
{
    [SerializeField] private Transform[] sourseTransforms;

    public void SendExperimentalRays()
	{
        LayerMask layerMask = LayerMask.GetMask(new string[] { "Barricades"});
        for (int i = 0; i < sourseTransforms.Length; i++)
        {
            if (Physics.Raycast(sourseTransforms[i].position, Vector3.down, out RaycastHit hit, 3.0f, layerMask))
            {
                Destroy(hit.collider.gameObject);
            }
        }
    }
}
