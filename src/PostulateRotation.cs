/*
 * Spins the object by rotY per second in world space while its local height moves between two
 * yPoses values in 0.8-second legs eased by animationCurve. TakeIt re-parents it onto a carrier
 * and switches to a lower pair of heights.
 */
using UnityEngine;

public class PostulateRotation : CircleRotation
{
    [SerializeField] private float[] yPoses = new float[] { 2,2.5f  };
    private Vector3 cPos;

    public override void Update()
    {
        transform.Rotate(Time.deltaTime * rotY, Space.World);
        // d is the fraction of the current leg. Even n moves from yPoses[0] to yPoses[1] and odd n
        // moves back. Once d reaches 1, n flips the direction and the timer restarts.
        float d = (Time.time - startTime) / 0.8f;
        uDerrivated = animationCurve.Evaluate(d);
        float upGo = yPoses[n % 2] * (1 - uDerrivated) + yPoses[(n + 1) % 2] * uDerrivated;
        transform.localPosition = CreateNewPos(upGo);
        if (d >= 1)
        {
            n++;
            startTime = Time.time;
        }
    }

    private Vector3 CreateNewPos(float y)
    {
        cPos = transform.localPosition;
        cPos.y = y;
        return cPos;
    }

    /// <summary>
    /// Resetting n and startTime restarts the bob at 1.4, the first of the new heights, so it
    /// continues from the height just set.
    /// </summary>
    public void TakeIt(Transform carrierTransform)
    {
        transform.position = carrierTransform.position;
        cPos = transform.localPosition;
        cPos.y = 1.4f;
        transform.localPosition = cPos;
        transform.SetParent(carrierTransform);
        n = 0;
        yPoses = new float[] { 1.4f, 1.75f  };
        startTime = Time.time;
    }
}
