/*
 * Shows the active blessing's icon and its hint on hover. Set stores the type and loads its sprite
 * from Store. Enter tints the image and asks sturmWeaponHint for the hint at rectPos; exit and
 * click both restore the tint and hide the hint.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BlessingInterface : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] private Image currentBlessingImage;
    [SerializeField] private SturmWeaponHint sturmWeaponHint;
    [SerializeField] private Vector2 rectPos;

    private WeaponType currentBlessingType;

    private Color highlightedColor = new Color(0.849f, 0.849f, 0.849f, 0.333f);

    public void Set (WeaponType wT) // передаем тип вызвавший события
    {
        currentBlessingType = wT;
        currentBlessingImage.sprite = Store.instanse.IconSprites[Store.instanse.DICT_DEFS[wT].spriteIndex];
    }

    #region IPointerEnterHandler implementation

    public void OnPointerEnter(PointerEventData eventData)
    {
        currentBlessingImage.color = highlightedColor;
        // BlessingController.ActivateBlessing calls Set right after enabling this object. Before
        // that, currentBlessingType is WeaponType's zero value.
        sturmWeaponHint.PrepareBlessingHint(currentBlessingType, rectPos);
    }

    #endregion

    #region IPointerExitHandler implementation

    public void OnPointerExit(PointerEventData eventData)
    {
        currentBlessingImage.color = Color.white;
        sturmWeaponHint.DeactivateHint();
    }

    #endregion

    #region IPointerClickHandler implementation

    public void OnPointerClick(PointerEventData eventData)
    {
        currentBlessingImage.color = Color.white;
        sturmWeaponHint.DeactivateHint();
    }

    #endregion
}
