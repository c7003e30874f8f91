/*
 * Spins its object by neededRotaion every frame, unscaled by frame time.
 */
using UnityEngine;

public class TailRot : MonoBehaviour
{
    [SerializeField]
    private Vector3 neededRotaion = new Vector3(0f, 30, 0f);

    private void Update()
    {
        transform.Rotate(neededRotaion);
    }
}
