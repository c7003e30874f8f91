/*
 * Animates one character of an AnimatedTextSimple phrase. DelayedStart resets scale and rotation,
 * fills the two-entry positions array for the chosen animation and schedules AddToSleep, which
 * returns the symbol to its owner. Update then interpolates according to anStatus until that is
 * set to none. n counts finished legs, and n % 2 and (n + 1) % 2 pick each leg's start and end, so
 * the motion can go back and forth. ReportTo must be called before the first sleep timer fires.
 */
using UnityEngine;

public class SymbolAnimated : MonoBehaviour
{
    /// <summary>
    /// Seconds for one bounce leg, before scaling by Time.timeScale.
    /// </summary>
    private float timeToOVercomeBounce = 0.15f;
    /// <summary>
    /// Start and end scale used by the pushApartX, increasing and inPoint animations.
    /// </summary>
    private float[] scalesX = new float[] { 0, 1 };
    /// <summary>
    /// Departure rotates the symbol from 90 degrees about x back to flat.
    /// </summary>
    private Vector3[] xRots = new Vector3[] { new Vector3(90, 0, 0), Vector3.zero };
    private float timeToOverComePushApart = 1.0f;
    private float timeToOVercomeWiggle = 0.5f;
    private AnStatus anStatus;
    private float startTime;
    private Vector2[] positions;
    private float u;
    private float u2;
    private Vector2 curPos;
    private Vector3 curRot;
    private float curScale;
    private int n;
    private RectTransform rectTransform;
    private float delay;
    AnimatedTextSimple animatedTextSimple;

    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        // Two slots: the start and the end of the current leg.
        positions = new Vector2[2];
    }

    public void ReportTo(AnimatedTextSimple aTs)
	{
        animatedTextSimple = aTs;
	}

    public void DelayedStart(Vector2 pos, float d, AnStatus aS, Vector2 cPos, float sleepAfter)
    {
        // Resetting n makes every animation start from positions[0].
        n = 0;
        rectTransform.localScale = new Vector3(1, 1, 1);
        rectTransform.rotation = Quaternion.Euler(new Vector3(1, 1, 1));

        switch (aS)
        {
            // Bounce moves between pos and a point 120 units higher and pauses d seconds after
            // each round trip; Update sets the first position.
            case AnStatus.bounce:
                positions[n] = pos;
                Vector2 v = pos;
                v.y = pos.y + 120;
                positions[n + 1] = v;
                delay = d;
                Reduction(aS);
                Invoke("AddToSleep", sleepAfter);
                break;
            case AnStatus.pushApartX:
                rectTransform.localPosition = pos;
                Reduction(aS);
                Invoke("AddToSleep", sleepAfter);
                break;
            case AnStatus.increasing:
                rectTransform.localPosition = pos;
                // Zero scale, so the symbol grows from nothing.
                rectTransform.localScale = new Vector3(0, 0, 1);
                Reduction(aS);
                Invoke("AddToSleep", sleepAfter);
                break;
            case AnStatus.wiggle:
                // The offset is at most 10 units long, and the symbol swings between pos plus and
                // pos minus it.
                Vector2 twoVector = (Vector2)Random.insideUnitSphere * 10;
                positions[n] = pos + twoVector;
                positions[n + 1] = pos - twoVector;
                Reduction(aS);
                Invoke("AddToSleep", sleepAfter);
                break;
            // Departure flies from the phrase centre cPos out to the symbol's own slot.
            case AnStatus.departure:
                positions[n] = cPos;
                positions[n + 1] = pos;
                Reduction(aS);
                Invoke("AddToSleep", sleepAfter);
                break;
            case AnStatus.inPoint:
                positions[n] = pos;
                positions[n + 1] = cPos;
                rectTransform.localPosition = pos;

                // The symbol holds still at pos for 0.5 seconds before InPoint starts the move
                // toward the centre.
                anStatus = AnStatus.none;
                Invoke("InPoint", 0.5f);
                Invoke("AddToSleep", sleepAfter);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Starts the clock and the given animation for Update.
    /// </summary>
    private void Reduction(AnStatus aS)
	{
        startTime = Time.time;
        anStatus = aS;
	}

    private void Update()
    {
        switch (anStatus)
        {
            case AnStatus.bounce:
                // The duration is multiplied by Time.timeScale, as in the other animations here.
                u = (Time.time - startTime) / (timeToOVercomeBounce * Time.timeScale);
                curPos = (1 - u) * positions[n % 2] + u * positions[(n + 1) % 2];
                rectTransform.localPosition = curPos;

                // Each leg ends by snapping to its end point. An odd n means the symbol is at the
                // top and heads straight back down. An even n means it is home and waits delay
                // seconds before RestartBounce.
                if (u >= 1)
                {
                    rectTransform.localPosition = positions[(n + 1) % 2];
                    n += 1;
                    if (n % 2 == 0)
                    {
                        anStatus = AnStatus.none;
                        Invoke("RestartBounce", delay);
                    }
                    else
                    {
                        startTime = Time.time;
                    }
                }
                break;
            case AnStatus.pushApartX:
                u = (Time.time - startTime) / (timeToOverComePushApart * Time.timeScale);
                // Only the x scale changes, from 0 to 1 over one scaled second, so the glyph opens
                // sideways.
                curScale = (1 - u) * scalesX[0] + u * scalesX[1];

                rectTransform.localScale = new Vector3(curScale, 1, 1);

                if (u >= 1)
				{
                    anStatus = AnStatus.none;
				}
                break;
            // Uses the pushApartX duration but scales x and y together.
            case AnStatus.increasing:
                u = (Time.time - startTime) / (timeToOverComePushApart * Time.timeScale);
                curScale = (1 - u) * scalesX[0] + u * scalesX[1];

                rectTransform.localScale = new Vector3(curScale, curScale, 1);

                if (u >= 1)
                {
                    anStatus = AnStatus.none;
                }
                break;
            case AnStatus.wiggle:
                u = (Time.time - startTime) / (timeToOVercomeWiggle * Time.timeScale);
                curPos = (1 - u) * positions[n % 2] + u * positions[(n + 1) % 2];
                rectTransform.localPosition = curPos;

                // Wiggle has no end: each leg reverses direction until AddToSleep removes the
                // symbol.
                if (u >= 1)
                {
                    n += 1;
                        startTime = Time.time;
                }
                break;
            case AnStatus.departure:
                u = (Time.time - startTime) / (2 * Time.timeScale);
                // Ease-out: at u 0.5, u2 is 0.75, so the symbol covers three quarters of the way
                // in half of the two seconds while the rotation stays linear.
                u2 = 1 - Mathf.Pow(1.0f - u, 2);

                curPos = (1 - u2) * positions[n % 2] + u2 * positions[(n + 1) % 2];
                curRot = (1 - u) * xRots[n % 2] + u * xRots[(n + 1) % 2];

                rectTransform.localPosition = curPos;
                rectTransform.rotation = Quaternion.Euler(curRot);

                if (u >= 1)
                {
                    rectTransform.localPosition = positions[(n + 1) % 2];
                    rectTransform.rotation = Quaternion.Euler(xRots[(n + 1) % 2]);
                    anStatus = AnStatus.none;
                }
                break;
            case AnStatus.inPoint:
                u = (Time.time - startTime) / (1 * Time.timeScale);
                // Ease-in over one scaled second. The same u2 drives both the move to the centre
                // and the y scale from 1 to 0, so at u 0.5 the symbol is a quarter of the way
                // there and at 0.75 of its height.
                u2 = Mathf.Pow(u, 2);
                curPos = (1 - u2) * positions[n % 2] + u2 * positions[(n + 1) % 2];
                rectTransform.localPosition = curPos;

                curScale = (1 - u2) * scalesX[1] + u2 * scalesX[0];
                rectTransform.localScale = new Vector3(1, curScale, 1f);

                if (u >= 1)
                {
                    // Snaps to the centre, while the scale keeps its last value near zero.
                    rectTransform.localPosition = positions[(n + 1) % 2];
                    anStatus = AnStatus.none;
                }
                break;
            default:
                return;
        }
    }

    private void RestartBounce()
	{
        startTime = Time.time;
        anStatus = AnStatus.bounce;
	}

    private void InPoint()
	{
        startTime = Time.time;
        anStatus = AnStatus.inPoint;
	}

    /// <summary>
    /// DelayedStart schedules this for every animation, sleepAfter seconds after the start.
    /// </summary>
    private void AddToSleep()
	{
        animatedTextSimple.AddToSleep(this);
    }
}
