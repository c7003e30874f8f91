/*
 * Moves a sphere in straight legs that bounce between side walls at leftX and rightX while it
 * advances in z. Any power-up or postulate it touches is handed to the absorber. Launch turns an
 * angle into the next wall point and a duration. Update interpolates toward that point and, on
 * arrival, calls Launch again with the next angle. Sleep ends the run after lifeTime seconds.
 */
using UnityEngine;

public class RayOfHopeSphere : MonoBehaviour
{

    [SerializeField]
    private Transform nativeCarrier;

    [SerializeField]
    private Vector3 nativeLocalPosition;

    [SerializeField]
    private ParticleSystem pS;

    private float nextStepAngle;
    private float katetA;           //Противолежащий от угла катет
    private float katetB;           //Прилежащий к углу катет
    private float hipotenuza;

    private readonly float leftX = -4.2f;
    private readonly float rightX = 5.96f;

    private Vector3 startPos;
    private Vector3 finalPos;

    private float u;
    private float startTime;
    private float timeToOvecome;
    private bool moving;                //Является активной анимация

    private readonly float lifeTime = 5;

    [SerializeField]
    private Absorber absorber;

    private float radianAngle;

    public void DelayedStart(float basicAngle)
    {
        // Sleep fires after lifeTime even in the middle of a leg, stopping the sphere and
        // returning it to nativeCarrier at nativeLocalPosition.
        Invoke(nameof(Sleep), lifeTime);

        Launch(transform.position, basicAngle);
    }

    private void Sleep()
    {
        moving = false;
        transform.SetParent(nativeCarrier);
        transform.localPosition = nativeLocalPosition;
    }

    public void Launch(Vector3 basicPos, float basicAngle)
    {
        startPos = basicPos;

        if (basicAngle > 0)
        {
            katetA = rightX - basicPos.x;
            // Converts degrees to radians. The angle is taken from the z axis, so katetA, the x
            // distance to the wall, is the opposite side. Example: x = 0 and 45° give katetA 5.96,
            // hipotenuza 8.43 and katetB 5.96, so the leg ends at (5.96, y, z + 5.96).
            radianAngle = basicAngle * 0.0174533f;
            hipotenuza = katetA / Mathf.Sin(radianAngle);
            katetB = Mathf.Sqrt(Mathf.Pow(hipotenuza, 2) - Mathf.Pow(katetA, 2));
            finalPos = new Vector3(rightX, basicPos.y, basicPos.z + katetB);
            // The next leg aims at the left wall: 45 gives -45, and 30 gives -60.
            nextStepAngle = (90 - basicAngle) * -1;
        }
        else
        {
            katetA = basicPos.x - leftX;
            radianAngle = basicAngle * -0.0174533f;
            hipotenuza = katetA / Mathf.Sin(radianAngle);
            katetB = Mathf.Sqrt(Mathf.Pow(hipotenuza, 2) - Mathf.Pow(katetA, 2));
            finalPos = new Vector3(leftX, basicPos.y, basicPos.z + katetB);
            nextStepAngle = 90 + basicAngle;
        }

        // Speed is ten units per second, so an 8.43 leg takes about 0.84 s.
        timeToOvecome = (finalPos - startPos).magnitude * 0.1f;

        startTime = Time.time;
        moving = true;
    }

    void Update()
    {
        if (!moving)
            return;

        u = (Time.time - startTime) / timeToOvecome;

        transform.position = (1 - u) * startPos + u * finalPos;

        if (u >= 1)
        {
            transform.position = finalPos;
            pS.transform.position = transform.position;
            pS.Play();
            AudioRepository.PlaySound("WallHit");
            Launch(transform.position, nextStepAngle);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("PowerUp"))
        {
            absorber.AbsorbPowerUp(other.gameObject, transform, AbsorberType.ball);
        }
        else if (other.CompareTag("Postulate"))
        {
            absorber.AbsorbPostulate(other.gameObject, transform, AbsorberType.ball);
        }
    }
}
