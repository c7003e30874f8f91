/*
 * Spins the object around the world axes by rotY degrees per second, scaled by Time.deltaTime so
 * the speed does not depend on frame rate; the default -75 on Y gives one full turn in about 4.8
 * seconds.
 */
using UnityEngine;

public class CameraRotation : MonoBehaviour
{
    [SerializeField]
    protected Vector3 rotY = new Vector3(0f, -75f, 0f);

    private void Update()
    {
        transform.Rotate(Time.deltaTime * rotY, Space.World);
    }
}
