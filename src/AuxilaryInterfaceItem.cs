/*
 * Clicking this weapon-button item only deactivates the inherited sturmWeaponHint.
 */
using UnityEngine.EventSystems;

public class AuxilaryInterfaceItem : WeaponButtons,IPointerClickHandler {
    public override void OnPointerClick(PointerEventData eventData) {
        sturmWeaponHint.DeactivateHint();
    }
}
