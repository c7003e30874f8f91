/*
 * Recharges the purify ability over time and shows the charge on a UI fill image. DelayedStart
 * starts a loop that adds 5% charge per tick, with a tick delay taken from Store.TEMPLES.
 * FullFillImage either fills the image and starts blinking, or empties it and resets the colour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PurifyController : MonoBehaviour
{
    [SerializeField]
    private Image purifyButtonImage;
    /// <summary>
    /// Indexed by Store.TEMPLES[2] + 2, so TEMPLES[2] must be between -2 and 5; for example 1 gives
    /// index 3, a 22 s tick.
    /// </summary>
    private float[] possibleDelayes = new float[] { 30f, 30f, 24f, 22f, 20f, 18f, 16f, 14f };
    private Bandolier bandolier;
    private float currentDelay;
    private Color[] possibleColors = new Color[] { Color.yellow, Color.white};
    private int colorIndex;
    private void Awake()
    {
        bandolier = GetComponent<Bandolier>();
        currentDelay = possibleDelayes[Store.TEMPLES[2] + 2];
    }

    public void DelayedStart()
    {
        StartCoroutine(PrepareWall());
    }

    public void FullFillImage(bool fill)
    {
        if (fill)
        {
            purifyButtonImage.fillAmount = 1f;
            SimpleBlink();
        }
        else
        {
            purifyButtonImage.fillAmount = 0f;

            purifyButtonImage.color = possibleColors[1];
            colorIndex = 0;
        }
    }

    /// <summary>
    /// Twenty ticks fill the bar, so at 22 s per tick a full charge takes 440 s; on the tick that
    /// reaches 1, only the ready flag is set and the fill is left as it was.
    /// </summary>
    IEnumerator PrepareWall()
    {
        while (true)
        {
            if (!bandolier.PURIFY_READY)
            {
                float tempFill = purifyButtonImage.fillAmount;
                tempFill += 0.05f;
                if (tempFill >= 1f)
                {
                    bandolier.PURIFY_READY = true;
                }
                else
                {
                    purifyButtonImage.fillAmount = tempFill;
                }
            }
   
            yield return new WaitForSeconds(currentDelay);
        }
    }
    /// <summary>
    /// While PURIFY_READY is set, the image alternates yellow and white every 0.4 s through Invoke;
    /// the first check that finds it cleared stops the cycle on white.
    /// </summary>
    private void SimpleBlink()
    {


        purifyButtonImage.color = possibleColors[colorIndex % 2];
        colorIndex++;

        if(bandolier.PURIFY_READY)
        {
            Invoke("SimpleBlink", 0.4f);
        }
        else
        {
            purifyButtonImage.color = possibleColors[1];
        }

    }
}
