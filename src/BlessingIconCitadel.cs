/*
 * Option whose click goes to a BlessingReflectorCitadel instead of BlessingController and does
 * nothing while IGNORE_SELECTION is set. Hover handling is inherited.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BlessingIconCitadel : BlessingIcon
{
    private BlessingReflectorCitadel blessingReflectorCitadel;

    private bool ignoreSelection;
    public bool IGNORE_SELECTION { set { ignoreSelection = value; } }

    public void Set (BlessingReflectorCitadel bRc, WeaponType wT)
    {
        blessingReflectorCitadel = bRc;
        CreateBlessingOption(wT);
    }

    #region IPointerClickHandler implementation

    public override void OnPointerClick(PointerEventData eventData)
    {
        if(ignoreSelection)
        {
            return;
        }

        blessingReflectorCitadel.PlayerSelectThis(myBlessing);
    }

    #endregion
}
