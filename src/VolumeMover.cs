/*
 * Slides the object in world space between a rest position and a work position that differ only in
 * z, over one second shaped by an AnimationCurve. ActivePostion picks the direction and curve and
 * starts the move. Update applies it and, after a move back to rest, deactivates the object.
 */
using UnityEngine;

public class VolumeMover : MonoBehaviour
{
    [Tooltip("Назначить кривую увеличения заливки")]
    [SerializeField] private AnimationCurve increseCurve;
    [Tooltip("Назначить кривую уменьшения заливки")]
    [SerializeField] private AnimationCurve deccreaseCurve;
    private Vector3 startPos;
    private Vector3 finishPos;
    private readonly Vector3 relaxPosition = new Vector3(1.0f, 5.3f, 1.0f);
    readonly Vector3 workPosition = new Vector3(1.0f, 5.3f, -5.5f);
    private Vector3 temp;
    private float startTime;
    private float timeToOvercome = 1;
    private float u;
    private float uDerrivated;
    private bool moving;
    private bool needOn;
        private AnimationCurve currentCurve;

    public void ActivePostion(bool activate)
    {
        // Requests made during a move are ignored, so a move always finishes before the direction
        // can change.
        if (moving)
        {
            return;
        }

        if (activate)
        {
            startPos = relaxPosition;
            finishPos = workPosition;
            currentCurve = increseCurve;
            needOn = true;
        }
        else
        {
            startPos = workPosition;
            finishPos = relaxPosition;
            currentCurve = deccreaseCurve;
            needOn = false;
        }
        startTime = Time.time;
        moving = true;
    }

    void Update()
    {
        if (!moving)
        {
            return;
        }

        u = (Time.time - startTime) / timeToOvercome;
        // The curve turns linear time into the blend factor. A curve running from 0 to 1 gives the
        // full move, and curve values outside that range overshoot the end points.
        uDerrivated = currentCurve.Evaluate(u);
        temp = (1 - uDerrivated) * startPos + uDerrivated * finishPos;
        transform.position = temp;
        if (u >= 1)
        {
            moving = false;
            // Only a move back to rest hides the object; after a move to the work position it
            // stays shown.
            if (!needOn)
			{
                gameObject.SetActive(false);
            }
        }
    }
}
