/*
 * Spins the ring about rotY, scaled to 90 degrees per second, and moves it back and forth between
 * two local positions, one leg every 0.8 seconds.
 */
using UnityEngine;

/// <summary>
/// Скрипт для белого кольца, отображающего удачное время нажатия
/// </summary>
public class CircleRotation : MonoBehaviour
{
    protected int n;
    protected float startTime;
    protected float uDerrivated;
    [SerializeField]
    Vector3[] postitions = new Vector3[] { new Vector3(0, 1.55f, 0), new Vector3(0, 1.8f, 0)};
    [SerializeField]
    protected Vector3 rotY = new Vector3(0, -1, 0);
    protected float speedOfRotation = 90;
    [SerializeField]
    protected AnimationCurve animationCurve;

    protected void Start()
    {
        startTime = Time.time;
        rotY *= speedOfRotation;
    }

    public virtual void Update()
    {
        transform.Rotate(Time.deltaTime * rotY, Space.Self);
        float avrg = (Time.time - startTime) / 0.8f;
        // n picks the direction of the current leg. With the default positions, n even and avrg
        // 0.5, the ring sits at (0, 1.675, 0); each finished leg increments n and swaps the
        // endpoints.
        Vector3 cPos = postitions[n % 2] * (1.0f - avrg) + postitions[(n + 1) % 2] * avrg;
        transform.localPosition = cPos;
        if (avrg >= 1)
        {
            n++;
            startTime = Time.time;
        }       
    }

}
