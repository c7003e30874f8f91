/*
 * Makes a UI icon a toggle for one Sturm mode. Hovering scales the icon and its frame to 110% and
 * asks sturmWeaponHint for the hint tied to number at rectPoss; leaving restores both. Clicking
 * flips the selection, tints the icon and passes number with the new state to sturmModeReflector.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SturmModeHint : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    [TooltipAttribute("Тот кто управляет отображением посдказок с задержкой. Надето на PanelInventory / Icons")]
    [SerializeField]
    protected SturmWeaponHint sturmWeaponHint;
    [TooltipAttribute("Укажите порядковый номер 22-27")]
    [SerializeField]
    protected int number;

    [SerializeField]
    private Vector2 rectPoss;
    private RectTransform rectTransform;
    [SerializeField]
    private RectTransform frameRectTransform;
    [SerializeField]
    private SturmModeReflector sturmModeReflector;
    private Image image;
    private bool selected = false;

    private void Start()
    {
        // Components are read in Start, so pointer events that arrive before it would find
        // rectTransform and image null.
        rectTransform = GetComponent<RectTransform>();
        image = GetComponent<Image>();
    }
    HintType hintType = HintType.especial;
    Vector3 enlargedSize = new Vector3(1.1f, 1.1f, 1);
    Vector3 normalSize = new Vector3(1f, 1f, 1f);
    Color colorSelected = new Color(0.6705f, 0.1058f, 0.1647f);
    // mouse Entered
    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        sturmWeaponHint.PrepareHint(number, rectPoss, hintType);
        rectTransform.localScale = enlargedSize;
        frameRectTransform.localScale = enlargedSize;
    }

    // mouse Exited
    public virtual void OnPointerExit(PointerEventData eventData)
    {
        sturmWeaponHint.DeactivateHint();
        rectTransform.localScale = normalSize;
        frameRectTransform.localScale = normalSize;
    }

    // mouse Clicked
    public void OnPointerClick(PointerEventData eventData)
    {
        // selected starts false, so the first click turns the mode on and the next turns it off.
        // On deselect the color goes back to plain white.
        if (!selected)
        {
            selected = true;
            image.color = colorSelected;
            sturmModeReflector.ActivateSturmMode(number, true);
        }
        else
        {
            selected = false;
            image.color = new Color(1, 1, 1);
            sturmModeReflector.ActivateSturmMode(number, false);
        }
    }
} // class
