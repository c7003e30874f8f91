/*
 * Makes a trap pulse by scaling it back and forth between two fixed sizes without end, with each
 * leg lasting the matching entry of possibleTimeToOvercome.
 */
using UnityEngine;

public class TrapBreathe : MonoBehaviour
{
    private Vector3[] scales = new Vector3[] { new Vector3(0.9f, 0.025f, 0.9f), new Vector3(0.75f, 0.012f, 0.75f) };
    [SerializeField] private float[] possibleTimeToOvercome = new float[] { 1, 1};
    private float startTime;
    private float timeToOvercome;
    private int n;
    private Vector3 startScale;
    private Vector3 finishScale;

    void Start()
    {
        startTime = Time.time;
        // n is 0 here, so the first leg shrinks the trap from scales[0] to scales[1].
        timeToOvercome = possibleTimeToOvercome[n % 2];
        startScale = scales[n];
        finishScale = scales[n + 1];
    }

    void Update()
    {
        float u = (Time.time - startTime) / timeToOvercome;
        Vector3 temp = (1 - u) * startScale + u * finishScale;
        transform.localScale = temp;
        // After each leg n grows by one and the modulo swaps start and end, so leg 1 grows back
        // over possibleTimeToOvercome[1].
        if (u >= 1)
        {
            n++;
            startTime = Time.time;
            timeToOvercome = possibleTimeToOvercome[n % 2];
            startScale = scales[n % 2];
            finishScale = scales[(n + 1) % 2];
        }
    }
}
