using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hero's portrait beside the Vitality counter: its sprite follows the amount of Vitality, and
/// it blinks red when a spell is refused for lack of Vitality.
/// </summary>
public class VitalityImageAnim : MonoBehaviour
{
    [SerializeField] private Image vitalityImage;
    [Tooltip("От изнуренного к полному сил: по одному спрайту на каждый порог vitalityLimits и еще один")]
    [SerializeField] private Sprite[] vitalitySprites;
    [SerializeField] private Color blinkColor = Color.red;

    /// <summary>
    /// Vitality from which the next sprite is shown: below 20 the first, from 150 up the fifth,
    /// so vitalitySprites needs five entries. 50 is where the spawner starts offering rescue
    /// bonuses.
    /// </summary>
    private readonly int[] vitalityLimits = { 20, 50, 100, 150 };
    private readonly float blinkDuration = 1.2f;
    private readonly float blinkPeriod = 0.15f;

    private bool blinking;
    private float startTime;
    private Color basicColor;

    public void ChangeImage(int energy)
    {
        int n = 0;
        while (n < vitalityLimits.Length && energy >= vitalityLimits[n])
        {
            n++;
        }
        vitalityImage.sprite = vitalitySprites[n];
    }

    /// <summary>
    /// A call during a blink starts it over, keeping the colour it had before the first one.
    /// </summary>
    public void StartBlinking()
    {
        if (!blinking)
        {
            basicColor = vitalityImage.color;
        }
        blinking = true;
        startTime = Time.time;
    }

    private void Update()
    {
        if (blinking)
        {
            float t = Time.time - startTime;
            if (t >= blinkDuration)
            {
                blinking = false;
                vitalityImage.color = basicColor;
            }
            else
            {
                // Even periods show the blink colour, odd ones the usual colour.
                vitalityImage.color = (int)(t / blinkPeriod) % 2 == 0 ? blinkColor : basicColor;
            }
        }
    }
}
