/*
 * Moves a text label along a curve through three points while its font grows from 80 to 100 and
 * back, then reports to PlayerHunter and destroys itself. Init supplies the text, points and
 * helpers and starts the clock; Update does all the motion.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class FloatingScore : MonoBehaviour
{
    [SerializeField] protected float duration = 1.5f;
    protected bool floating;
    protected float startTime;
    protected RectTransform rectTrans;
    protected List<Vector2> points = new List<Vector2>();
    List<float> fontSizes;
    protected TMP_Text tmpText;
    protected Utils utils;
    PlayerHunter playerHunter;

    protected void Start()
    {
        // Replaces the serialized value with 1.4 seconds scaled by Time.timeScale.
        duration = 1.4f * Time.timeScale;
    }

    public void Init(string s, Vector2[] hisPoints, Utils uT, PlayerHunter pH)
    {
        // The three font sizes go through the same Bezier call as the position, so the size
        // follows the same eased parameter as the motion.
        fontSizes = new List<float>(new float[]{ 80, 100, 80 }); 
        rectTrans = GetComponent<RectTransform>();
        tmpText = GetComponent<TMP_Text>();
        tmpText.text = s == null? "" : s;

        points.Add(hisPoints[0]);
        points.Add(hisPoints[1]);
        points.Add(hisPoints[2]);

        rectTrans.position = hisPoints[0];

        utils = uT;
        playerHunter = pH;
        startTime = Time.time;
        floating = true;
    }

    void Update()
    {
        if (!floating)
        {
            return;
        }

        // Progress is squared to ease in: with duration 1.4, at 0.7 seconds u is 0.5 and u2 is
        // 0.25.
        float u = (Time.time - startTime) / duration;
        float u2 = Mathf.Pow(u, 2);

        rectTrans.position = utils.Bezier(u2, points);
        int fontSize = Mathf.RoundToInt(utils.Bezier(u2, fontSizes));
        tmpText.fontSize = fontSize;
        

        // The check comes after the position update, so the label reaches the end of its path
        // before DysplayEnergy is called.
        if (u > 1)
        {
            playerHunter.DysplayEnergy();
            Destroy(gameObject);
        }
    }
}
