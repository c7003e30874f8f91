/*
 * Flies a thrown grenade along a Bézier curve that Utils evaluates, spinning it on all three axes
 * while it moves. PrivateOHara creates it, calls DelayedStart once and then calls Throw for each
 * throw. When the flight ends, the grenade reports back to PrivateOHara and deactivates itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class OHaraGrenade : MonoBehaviour
{
    private Vector3 rotPerSecond;
    [Tooltip("Возможная ротация в этих пределах для каждой из осей")]
    [SerializeField]
    private Vector2 rotMinMax = new Vector2(15f, 90f);
    private bool isMoving;

    private List<Vector3> points;
    private Utils utils;
    private PrivateOHara privateOHara;

    private float u;
    private float timeToOvercome;
    private float startTime;
    /// <summary>
    /// Must run before the first Throw, because Throw calls Clear on the list created here.
    /// </summary>
    public void DelayedStart(Utils uT, PrivateOHara pO)
    {
        utils = uT;
        privateOHara = pO;
        points = new List<Vector3>();

    }
    private void Update()
    {
        if (isMoving)
        {
            // The angle comes from rate × total elapsed time rather than adding a step each frame,
            // so the spin depends only on the clock.
            transform.rotation = Quaternion.Euler(rotPerSecond * Time.time);

            u = (Time.time - startTime) / timeToOvercome;

            transform.position = utils.Bezier(u, points);

            // On arrival the grenade snaps to the last control point before reporting, so the
            // explosion position does not depend on overshoot.
            if(u >= 1)
            {
                isMoving = false;
                transform.position = points[points.Count - 1];
                privateOHara.ReportWorkDone();
                gameObject.SetActive(false);
            }
        }
    }

    public void Throw(List<Vector3> preparedPoints, float prepereadTime)
    {
        points.Clear();
        // The caller's list is kept by reference, not copied.
        points = preparedPoints;
        timeToOvercome = prepereadTime;
        startTime = Time.time;
        
        
        // A new random spin rate is chosen for every throw.
        rotPerSecond = new Vector3(UnityEngine.Random.Range(rotMinMax.x, rotMinMax.y), UnityEngine.Random.Range(rotMinMax.x, rotMinMax.y), UnityEngine.Random.Range(rotMinMax.x, rotMinMax.y));
        isMoving = true;
    }
}
