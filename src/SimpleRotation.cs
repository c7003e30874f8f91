/*
 * Swings the local rotation linearly between the Euler angles in RotY[0] and RotY[1], taking 1.2
 * seconds per leg and reversing at each end.
 */
using UnityEngine;
public class SimpleRotation : MonoBehaviour
{
    [SerializeField] private bool canRotate = true;
    [SerializeField] private Vector3[] RotY;
    int n;
    float startTime;
    void Update()
    {
        if (canRotate)
        {
            var progress = (Time.time - startTime) / 1.2f;
            Vector3 currentRotation = RotY[n % 2] * (1 - progress) + RotY[(n + 1) % 2] * progress;
            transform.localRotation = Quaternion.Euler(currentRotation);
            if (progress >= 1)
            {
                n++;
                startTime = Time.time;
            }
        }
    }
    public void CanRotate(bool can)
    {
        if (can)
        {
            // Restarting sets the swing to begin at RotY[0] from the current time.
            n = 0;
            startTime = Time.time;
        }
        canRotate = can;
    }
}
