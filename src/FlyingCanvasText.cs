/*
 * On each enable, records the rect's current position as the start, a target shifted up by
 * shiftLevel, and the start time; nothing in this class moves the rect.
 */
using UnityEngine;

public class FlyingCanvasText : MonoBehaviour
{
    private RectTransform rectTransform;

    [SerializeField] private float shiftLevel;
    private Vector2 startPos;
    private Vector2 finishPos;
    private float timeToOvercome = 0.4f;
    private float startTime;
    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }
    private void OnEnable()
    {
        SetPositions();
    }

    private void SetPositions()
    {
        // position is a Vector3; assigning it to a Vector2 drops z.
        startPos = rectTransform.position;
        finishPos = rectTransform.position;
        finishPos.y += shiftLevel;
        startTime = Time.time;
    }
}
