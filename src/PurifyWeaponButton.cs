/*
 * Makes the purify weapon button's click send the purify wall through playerWeapon and hide the
 * weapon hint.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PurifyWeaponButton : WeaponButtons, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public override void OnPointerClick(PointerEventData eventData)
    {
        playerWeapon.SendPurifyWall();
        sturmWeaponHint.DeactivateHint();
    }
}
