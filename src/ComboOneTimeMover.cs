/*
 * On level 0, waits two seconds after Start, then moves a UI rect from startPoint to finsihPoint
 * over two seconds along startCurve and disables its own object. On any other level it only hides
 * carrier.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ComboOneTimeMover : MonoBehaviour
{
    [SerializeField] RectTransform rectTransform;
    [Header("Указать место откуда будет вылетать комбо индикатор")]
    [SerializeField] Transform startPoint;
    [Header("Указать место куда будет лететь комбо индикатор")]
    [SerializeField] Transform finsihPoint;
    /// <summary>
    /// These defaults are replaced in Start by the two points' positions on level 0.
    /// </summary>
    Vector2 startPos = new Vector2(100f, 500f);
    Vector2 finalPos = new Vector2(200f, 500f);
    [SerializeField] AnimationCurve startCurve;
    float u;
    float uDerrivated;
    float timeToOvercome = 2f;
    float startTime;
    bool moving;
    [SerializeField] GameObject carrier;

        // Start is called before the first frame update
    void Start()     //для того чтобы на новых уровнях, комбо индикатор не выводился.
    {
        if (Store.CURRENT_LEVEL != 0)
        {
            carrier.SetActive(false);
            return;
        }
        startPos = startPoint.position;
        finalPos = finsihPoint.position;
        Invoke("DelayedStart", 2f);
    }

    void DelayedStart() {
        startTime = Time.time;
        moving = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (moving)
        {
            // u rises linearly over timeToOvercome; before DelayedStart it stays 0, so during the
            // two-second wait the rect is held where the curve puts it at 0.
            u = (Time.time - startTime) / timeToOvercome;
        }
        uDerrivated = startCurve.Evaluate(u);
        rectTransform.position = (1 - uDerrivated) * startPos + uDerrivated * finalPos;
        // Once u reaches 1 the object disables itself, so Update stops running.
        if (u >= 1f)
        {
            moving = false;
            gameObject.SetActive(false);
        }
    }
}
