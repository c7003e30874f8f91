/*
 * One option in the blessing menu. CreateBlessingOption loads the sprite, name and short hint for
 * a type from Store.instanse.DICT_DEFS, and Set supplies the controller. Hover tints the image and
 * swaps the frame, and exit restores both. A click passes the blessing to DeactivateBlessing,
 * which replaces the current blessing with this one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BlessingIcon : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] private Image blessingImage;
    [SerializeField] private Image frameImage;
    [SerializeField] private Text blessingNameText;
    [SerializeField] private Text blessingInfoText;
    [SerializeField] private Sprite[] possibleFrame;

    private Color hightLighterColor = new Color (0.6705f, 0.1058f, 0.1647f);

    private BlessingController blessingController;
    protected WeaponType myBlessing;

    public void Set(BlessingController bC)
    {
        blessingController = bC;
    }

    public void CreateBlessingOption(WeaponType type)
    {
        myBlessing = type;
        // spriteIndex from the type's definition selects the icon in Store.instanse.IconSprites.
        blessingImage.sprite = Store.instanse.IconSprites[Store.instanse.DICT_DEFS[myBlessing].spriteIndex];
        blessingNameText.text = Store.instanse.DICT_DEFS[myBlessing].hisName;
        blessingInfoText.text = Store.instanse.DICT_DEFS[myBlessing].hintShort;
    }

    #region IPointerClickHandler implementation

    /// <summary>
    /// Needs Set to have been called first; virtual so BlessingIconCitadel can replace the click.
    /// </summary>
    public virtual void OnPointerClick(PointerEventData eventData)
    {
        blessingImage.color = Color.white;
        blessingController.DeactivateBlessing(myBlessing);
    }

    #endregion

    #region IPointerEnterHandler implementation

    public void OnPointerEnter(PointerEventData eventData)
    {
        blessingImage.color = hightLighterColor;
        frameImage.sprite = possibleFrame[1];
    }

    #endregion

    #region IPointerExitHandler implementation

    public void OnPointerExit(PointerEventData eventData)
    {
        blessingImage.color = Color.white;
        frameImage.sprite = possibleFrame[0];
    }

    #endregion
}
