/*
 * Gives the object a random local rotation at start, with each axis angle drawn from its own
 * two-value range.
 */
using UnityEngine;

public class ObstacleRotation : MonoBehaviour
{
    [SerializeField] private float[] possibleRotationsX = new float[2];
    /// <summary>
    /// Each array needs two entries, a minimum and a maximum. X and Z default to 0 to 0, which
    /// leaves only a yaw between 165 and 195 degrees.
    /// </summary>
    [SerializeField] private float[] possibleRotationsY = new float[] { 165, 195};
    [SerializeField] private float[] possibleRotationsZ = new float[2];

    void Start()
    {
        float i = Random.Range(possibleRotationsX[0], possibleRotationsX[1]);
        float j = Random.Range(possibleRotationsY[0], possibleRotationsY[1]);
        float k = Random.Range(possibleRotationsZ[0], possibleRotationsZ[1]);
        transform.localRotation = Quaternion.Euler(new Vector3(i, j, k));
    }
}
