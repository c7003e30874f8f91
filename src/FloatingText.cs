/*
 * Variant of FloatingScore that floats a message in a given font for three scaled seconds at a
 * fixed font size, then calls ReflectorBuilding.UpdatePlayerInfo and destroys itself.
 */
using TMPro;
using UnityEngine;

public class FloatingText : FloatingScore
{
    private ReflectorBuilding reflectorBuilding;
    void Start()
    {
        duration = 3.0f * Time.timeScale;
    }

    /// <summary>
    /// Unlike the base Init, this one does not place the label at the first point; the first Update
    /// does that while u is near zero.
    /// </summary>
    public void Init(string textMessage, Vector2[] hisPoints, Utils uT, ReflectorBuilding rB, TMP_FontAsset tA)
    {
        reflectorBuilding = rB;
        rectTrans = GetComponent<RectTransform>();

        tmpText = GetComponent<TMP_Text>();
        tmpText.text = textMessage == null? "" : textMessage;
        tmpText.font = tA;

        points.Add(hisPoints[0]);
        points.Add(hisPoints[1]);
        points.Add(hisPoints[2]);

        utils = uT;
        startTime = Time.time;
        floating = true;
    }

    void Update()
    {
        if (!floating)
        {
            return;
        }

        float u = (Time.time - startTime) / duration;
        float u2 = Mathf.Pow(u, 2);

        rectTrans.position = utils.Bezier(u2, points);

        if (u > 1)
        {
            reflectorBuilding.UpdatePlayerInfo();
            Destroy(gameObject);
        }
    }
}
