/*
 * Flies one card from a start point to its stack position in three timed steps, growing and
 * spinning it on the way. DelayedStart sets the sprites, splits the path into four points and
 * starts step 1. Each frame, Update spins the card and blends its position and scale between
 * points step-1 and step. At each arrival it snaps the card to the point with a fixed rotation.
 * After the last step the card waits one second and returns itself to CardController.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardRoatation : MonoBehaviour {
    [SerializeField] Image cardImage;
    [SerializeField] Image[] cardBack;
    [SerializeField] GameObject backCard;

    Vector2[] cardPositions = new Vector2[] { new Vector2(40f, 500f),
        new Vector2(75f,550f),
        new Vector2(225f,650f),
        new Vector2(300,700f)};

    readonly Vector2[] possibleScales = new Vector2[] {
        new Vector3(0.25f,0.25f,1),
        new Vector3(0.4375f,0.4375f,1),
        new Vector3(0.6875f,0.6875f,1),
        new Vector3(1f,1f,1)
    };

    readonly Vector3[] possibleRotation = new Vector3[] {
      new Vector3(0,-180f,0f),
      new Vector3(0,-90f,0f),
      new Vector3(0,90f,0f),
      new Vector3(0,0,0f)
    };

    /// <summary>
    /// Durations of steps 1 to 3, each multiplied by Time.timeScale when its step starts. Index 0
    /// is not read, since step starts at 1.
    /// </summary>
    readonly float[] stepTimeToOvercome = { 0, 0.25f, 0.5f, 0.25f };

    /// <summary>
    /// The card back is shown only during step 2, the stretch from the quarter point to the
    /// three-quarter point.
    /// </summary>
    readonly bool[] cardBackActive = new bool[] { false, false, true, false };
    int step = 1;
    RectTransform rectTransform;
    float startTime, timeToOvercome = 8f;
    Vector2 tempPositions;
    Vector2 rotation = new Vector3(0, -360f, 0);
    Vector2 tScale;
    CardController cardController;
    int sideIndex;
    bool stopThis = true;

    public void SetKeyParams(CardController cC) {
        cardController = cC;
        rectTransform = GetComponent<RectTransform>();
    }

    public void DelayedStart(Vector2 sPos, Vector2 rot, Vector2 fPos, Sprite st, int sI, Sprite stBack) {
        cardImage.sprite = st;
        sideIndex = sI;
        rotation = rot;
        DefineTransitPoints(sPos, fPos);

        SetInterpolationParams();
        stopThis = false;

        for (int i = 0; i < cardBack.Length; i++) {
            cardBack[i].sprite = stBack;
        }
    }

    private void SetInterpolationParams() {
        if (step < possibleScales.Length) {
            startTime = Time.time;
            timeToOvercome = stepTimeToOvercome[step] * Time.timeScale;
            backCard.SetActive(cardBackActive[step]);
            stopThis = false;
        } else {
            stopThis = true;
            Invoke("Sleep", 1f);
        }
    }

    void Sleep() {
        // Resetting step before returning to the pool lets the next DelayedStart begin again from
        // step 1.
        step = 1;
        cardController.AddToSleep(this, sideIndex);
    }

    private void DefineTransitPoints(Vector2 startPos, Vector2 key) {
        transform.position = startPos;
        cardPositions = new Vector2[4];
        float endX = key.x;
        float endY = key.y;

        float dX = endX - startPos.x;
        float dY = endY - startPos.y;

        cardPositions[3] = new Vector2(endX, endY);
        // The points sit at 0, 25, 75 and 100 percent of the path. From (0, 0) to (400, 200) they
        // are (0, 0), (100, 50), (300, 150) and (400, 200).
        cardPositions[2] = new Vector3(startPos.x + dX * 0.75f, startPos.y + dY * 0.75f);
        cardPositions[1] = new Vector3(startPos.x + dX * 0.25f, startPos.y + dY * 0.25f);
        cardPositions[0] = startPos;
    }

    void Update() {
        if (stopThis) return;
        transform.Rotate(rotation * Time.deltaTime, Space.World);
        float u = (Time.time - startTime) / timeToOvercome;
        tScale = (1f - u) * possibleScales[step - 1] + u * possibleScales[step];

        tempPositions = (1f - u) * cardPositions[step - 1] + u * cardPositions[step];

        rectTransform.position = tempPositions;
        rectTransform.localScale = tScale;

        if (u >= 1) {
            rectTransform.position = cardPositions[step];
            rectTransform.localScale = possibleScales[step];
            rectTransform.localRotation = Quaternion.Euler(possibleRotation[step]);
            step++;
            SetInterpolationParams();
        }
    }
}
