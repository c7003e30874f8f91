/*
 * Shows a resource hint while the pointer is over a UI element. Entering asks SturmWeaponHint to
 * prepare the hint for this number, position and type and enlarges the element by 20 percent.
 * Leaving deactivates the hint and restores the scale. Both handlers are virtual, so subclasses
 * may replace them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ResourceHint : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
	[SerializeField] protected HintType hintType = HintType.especial;
	[Tooltip("Тот кто управляет отображением посдказок с задержкой. Надето на PanelInventory / Icons")]
	[SerializeField] protected SturmWeaponHint sturmWeaponHint;
    [Tooltip("Укажите порядковый номер ресурса 11-14")]
	[SerializeField] protected int number;
	[SerializeField] protected Vector2 rectPoss;
    private RectTransform rectTransform;

    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
    }

	public virtual void OnPointerEnter(PointerEventData eventData)
	{
		sturmWeaponHint.PrepareHint(number, rectPoss, hintType);
		rectTransform.localScale = new Vector3(1.2f, 1.2f,1f);
	}

	public virtual void OnPointerExit(PointerEventData eventData)
	{
		sturmWeaponHint.DeactivateHint();
		rectTransform.localScale = new Vector3(1f, 1f,1f);
	}
}
