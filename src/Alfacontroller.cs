/*
 * Fades a UI Image in and out by blending its color between opaque white and transparent white.
 * Recolor starts a 1.4-second fade-in. When that finishes, Fade is scheduled one second later and
 * runs a 1.4-second fade-out. Both phases run in FixedUpdate from the shared startTime, and each
 * public method restarts that clock and clears the other phase's flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Alfacontroller : MonoBehaviour
{
    private Image curtainsImage;
    private bool fadeGoes;
    private bool recolorGoes;
    private Color colorVisible = Color.white;
    private Color colorInvisible = new Color(1f, 1f, 1f, 0f);
    private float startTime;

    void Awake()
    {
        curtainsImage = GetComponent<Image>();
    }

    void FixedUpdate()
    {
        if (recolorGoes)
        {
            // Elapsed time divided by 1.4 s: 0.7 s after the start gives 0.5, which is half alpha.
            float interpolationParameter = (Time.time - startTime) / 1.4f;
            Color color = colorInvisible * (1 - interpolationParameter) + interpolationParameter * colorVisible;
            curtainsImage.color = color;

            if (interpolationParameter >= 1)
            {
                recolorGoes = false;
                Invoke("Fade", 1f);
            }
        }
        else if (fadeGoes)
        {
            float interpolationParameter = (Time.time - startTime) / 1.4f;
            Color color = colorVisible * (1 - interpolationParameter) + interpolationParameter * colorInvisible;
            curtainsImage.color = color;

            if (interpolationParameter >= 1) fadeGoes = false;
        }
    }

    public void Recolor()
    {
        recolorGoes = true;
        fadeGoes = false;
        startTime = Time.time;
    }

    public void Fade()
    {
        fadeGoes = true;
        recolorGoes = false;
        startTime = Time.time;

    }


}
