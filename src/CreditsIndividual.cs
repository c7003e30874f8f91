/*
 * Moves one credits line from a start to a finish anchored position over 1.2 seconds, eased by
 * animationCurve, once DelayedStart has supplied positions, final parent and text. On arrival it
 * snaps to the finish, reparents under the final anchor and destroys only this component, so the
 * text object stays.
 */
using UnityEngine;
using TMPro;

public class CreditsIndividual : MonoBehaviour
{
    [SerializeField] private AnimationCurve animationCurve;
    [SerializeField] private TMP_Text text;

    private RectTransform rectTransform;

    private bool moving;

    Vector2 startPos;
    Vector2 finishPos;

    float u;
    float startTime;
    float uDerrivated;

    Transform finalAnchor;

    /// <summary>
    /// Update does nothing until this call sets moving; fP is stored as a Vector2, so its z is
    /// dropped.
    /// </summary>
    public void DelayedStart(Vector2 sP, Vector3 fP, Transform fAnchor, string hisText)
    {
        rectTransform = GetComponent<RectTransform>();
        finalAnchor = fAnchor;

        startPos = sP;
        finishPos = fP;
        moving = true;
        startTime = Time.time;
        text.text = hisText;
    }

    void Update()
    {
        if (moving)
        {
            // Linear time goes from 0 to 1 over 1.2 s; e.g. 0.6 s after start u is 0.5, and the
            // curve value at 0.5 sets the blend between start and finish.
            u = ((Time.time - startTime) / 1.2f);
            uDerrivated = animationCurve.Evaluate(u);
            rectTransform.anchoredPosition = (1 - uDerrivated) * startPos + uDerrivated * finishPos;
            if (u >= 1)
            {
                rectTransform.anchoredPosition = finishPos;
                transform.SetParent(finalAnchor);
                Destroy(this);
            }
        }
    }
}
