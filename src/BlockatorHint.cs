/*
 * Shows the weapon hint while the pointer is over this resource and hides it when the pointer
 * leaves. It uses the sturmWeaponHint, number, rectPoss and hintType fields inherited from
 * ResourceHint.
 */
using UnityEngine.EventSystems;

public class BlockatorHint : ResourceHint
{
    public override void OnPointerEnter(PointerEventData eventData)
	{
		sturmWeaponHint.PrepareHint(number, rectPoss, hintType);
	}

	public override void OnPointerExit(PointerEventData eventData)
	{
		sturmWeaponHint.DeactivateHint();
	}
}
