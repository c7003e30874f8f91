/*
 * Shrinks a decoy pickup away, following animationCurve, once fading or absorption starts it.
 */
using UnityEngine;

/// <summary>
/// Pickup that only shrinks away and then disappears.
/// </summary>
public class PowerUpFake : PowerUp
{
    /// <summary>
    /// The empty body skips the base cube and letter lookups, which this class never uses.
    /// </summary>
    public override void Awake()
    {

    }

    public override void Update()
    {
        if (decreasing)
        {
            u = ((Time.time - startFadeTime) / timeToOvercome);
            uDerrivated = animationCurve.Evaluate(u);

            tempScale = (1 - uDerrivated) * startScale + uDerrivated * finalScale;
            transform.localScale = tempScale;
            if (u >= 1)
            {
                Destroy(gameObject);
            }

        }
    }

    /// <summary>
    /// Only the first call starts the 0.6-real-second shrink; AbsorbedBy is not overridden, so the
    /// base version restarts the timer on each call.
    /// </summary>
    public override void ActivateFading()
    {
        if (!decreasing)
        {
            decreasing = true;
            startFadeTime = Time.time;
            timeToOvercome = 0.6f * Time.timeScale;
        }
    }
}
