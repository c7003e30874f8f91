/*
 * Enlarges a UI element slightly while the pointer is over it, by 8 percent in width and 10
 * percent in height, and restores normal scale on exit or click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TestButtonIncreaser : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler

{
    RectTransform rectTransform;

	void Start()
	{
		rectTransform = GetComponent<RectTransform>();
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		rectTransform.localScale = new Vector3(1.08f, 1.1f, 1);
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		rectTransform.localScale = new Vector3(1f, 1f, 1);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		rectTransform.localScale = new Vector3(1, 1, 1);
	}
}
