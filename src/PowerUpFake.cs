using UnityEngine;

/// <summary>
/// Pickup that only waits out its shrink time and then disappears; its scale is computed but never
/// applied.
/// </summary>
public class PowerUpFake : PowerUp
{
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
            if (u >= 1)
            {
                Destroy(gameObject);
            }

        }
    }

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
