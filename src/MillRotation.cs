/*
 * Spins the object around local z forever, one segment of four full turns at a time. The direction
 * is picked once at Start. Each segment picks a random easing curve and a duration of 20 to 39
 * whole seconds. tempRotation carries the end angle forward, so each segment starts where the last
 * ended and the angle keeps growing.
 */
using UnityEngine;

public class MillRotation : MonoBehaviour
{
    [SerializeField] private AnimationCurve[] animationCurves;
    private AnimationCurve currentCurve;
    private Vector3 startRotation;
    private Vector3 finishRotation;
    private Vector3 tempRotation = Vector3.zero;
    private float startTime;
    private float timeToovercome;
    private float u; //при наиденном t от 0 до 1
    private float uDerrivated;
    private float direction = 1;
    int n;

    protected void Start()
    {
        n = Random.Range(0, 2);
        if (n == 0)
        {
            direction = -1;
        }
        StartNewRotation();
    }

    private void StartNewRotation()
    {
        startRotation = tempRotation;
        // Four turns is 1440 degrees; accumulating the angle rather than wrapping it makes the
        // linear Euler blend actually spin.
        finishRotation = new Vector3(0, 0, startRotation.z + direction * (4f * 360));
        tempRotation = finishRotation;
        n = Random.Range(0, animationCurves.Length);
        currentCurve = animationCurves[n];
        // Int overload, so the duration is 20 to 39 seconds.
        timeToovercome = Random.Range(20, 40);
        startTime = Time.time;
    }

    private void Update()
    {
       u = (Time.time - startTime) / timeToovercome;
       uDerrivated = currentCurve.Evaluate(u);
       // Linear blend of Euler vectors, driven by the curve's value rather than raw time.
       transform.localRotation = Quaternion.Euler((1 - uDerrivated) * startRotation + uDerrivated * finishRotation);
       if (u >= 1)
        {
            // Snaps to the exact end angle before the next segment starts from it.
            transform.localRotation = Quaternion.Euler(finishRotation);
            StartNewRotation();
        }
    }
}
