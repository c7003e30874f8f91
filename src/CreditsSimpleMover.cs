/*
 * Scrolls its RectTransform up by 100 anchored units per second, every frame, with no stopping
 * point.
 */
using UnityEngine;

public class CreditsSimpleMover : MonoBehaviour
{
	private Vector2 movingVector = new Vector2(0, 100);

    private RectTransform rectTransform;

    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    void Update()
    {
        rectTransform.anchoredPosition += movingVector * Time.deltaTime;
    }
}
