/*
 * Shows a randomly chosen sprite on this object's Image when Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuImage : MonoBehaviour
{
    [SerializeField]
    private Sprite[] possibleSprite;

    private Image image;

    private RectTransform rectTransform;

    [SerializeField]
    private RectTransform rectTransformGamename;

    [SerializeField]
    private Vector2[] possiblePositions;
    [SerializeField]
    private Vector2[] gameNamePositions;

    private void Start()
    {
        image = GetComponent<Image>();
        rectTransform = GetComponent<RectTransform>();
        // Random.Range with int arguments excludes the upper bound, so with three sprites the
        // index is 0, 1 or 2. An empty array leaves no valid index.
        int randomNum = Random.Range(0, possibleSprite.Length);
        image.sprite = possibleSprite[randomNum];
    }
}
