/*
 * Swings an object back and forth about y between angleLimits. DelayedStart picks a random start
 * angle, a random first direction and a random full-sweep duration. Update interpolates the Euler
 * angles, and at each end SecondaryRotation reverses the sweep. Reading ANGLE stops the swing and
 * returns the current yaw.
 */
using UnityEngine;

public class RayRotation : MonoBehaviour
{

    [SerializeField]
    private Vector2 angleLimits;
    [SerializeField, Tooltip("Пределы возможного времени на проход лучом полной дистанции")]
    private Vector2 possibleTimeToOvercome;

    private Vector3 startRotaion;
    private Vector3 finishRotation;
    private float startTime;
    private float timetoOvecome;
    private float fullCycleTimeToOvercome;
    private float u;
    private bool moving;               //Является активной анимация
    private bool shiftRight;            //Траектория поворота

    public float ANGLE { get
        {
            moving = false;
            Vector3 rotEuler =  transform.eulerAngles;
            if (rotEuler.y > 90)
            {
                // Euler y comes back in the 0–360 range, so values over 90 are mapped to
                // negatives: 330 becomes -30.
                return rotEuler.y - 360;
            }
            return rotEuler.y;
        }
    }


    public void DelayedStart()
    {
        float basicAngleRot = Random.Range(angleLimits.x, angleLimits.y);
        fullCycleTimeToOvercome = Random.Range(possibleTimeToOvercome.x, possibleTimeToOvercome.y);
        transform.rotation = Quaternion.Euler(new Vector3(0, basicAngleRot, 0));
        PrimaryRotation(basicAngleRot);
    }

    private void PrimaryRotation(float basicY)
    {
        startRotaion = new Vector3(0, basicY, 0);
        if (Random.Range(0,2) == 0)
        {
            finishRotation = new Vector3(0, angleLimits[1], 0);
            // Only the remaining share of the range is timed. With limits (-60, 60), a start of 30
            // and a full cycle of 4 s, the time is 4 × 30 / 120 = 1 s to reach 60.
            timetoOvecome = fullCycleTimeToOvercome * (angleLimits[1] - basicY)/ (angleLimits[1] - angleLimits[0]);
            shiftRight = true;
        }
        else
        {
            finishRotation = new Vector3(0, angleLimits[0], 0);
            timetoOvecome = fullCycleTimeToOvercome * (basicY - angleLimits[0]) / (angleLimits[1] - angleLimits[0]);
            shiftRight = false;
        }

        startTime = Time.time;
        moving = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!moving)
            return;
        u = (Time.time - startTime) / timetoOvecome;
        // Interpolates the Euler vector directly, so y moves linearly in degrees from start to
        // finish.
        transform.rotation = Quaternion.Euler((1 - u) * startRotaion + u * finishRotation);
        if (u >= 1)
        {
            transform.rotation = Quaternion.Euler(finishRotation);
            SecondaryRotation();
        }

    }

    private void SecondaryRotation()
    {
        if (shiftRight)
        {
            shiftRight = false;
            startRotaion = new Vector3(0, angleLimits[1], 0);
            finishRotation = new Vector3(0, angleLimits[0], 0);
        }
        else
        {
            shiftRight = true;
            startRotaion = new Vector3(0, angleLimits[0], 0);
            finishRotation = new Vector3(0, angleLimits[1], 0);
        }

        // Later sweeps cover the whole range, so they take the full cycle time; moving stays true.
        timetoOvecome = fullCycleTimeToOvercome;
        startTime = Time.time;

    }
}
