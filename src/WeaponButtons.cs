/*
 * Highlights a UI slot image on hover, shows a hint for its slot number, and restores the saved
 * color on exit. On click it passes the slot number and both colors by reference to the weapon
 * handler, then hides the hint. basicColor is captured on enter, so the restore on exit depends on
 * enter having run first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class WeaponButtons : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    [Tooltip("Укажите порядковый номер слота в Фолианте от 0")]
    [SerializeField] protected int number;
    protected Color highlightedColor = new Color(0.849f, 0.849f, 0.849f, 0.333f);
    protected Color basicColor;
    protected Image hisImage;

    [Tooltip("Укажите позицию подсказки в пространстве для разрешения 1080")]
    [SerializeField] protected Vector2 rectPoss;

    [Tooltip("Укажите ссылку на класс управляющий применениями бонусов умения")]
    [SerializeField] protected PlayerWeapon playerWeapon;
    [SerializeField] protected HintType hintType;

    [Tooltip("Указать явно так как наследуемые объекты расположены по другому")]
    [SerializeField] protected SturmWeaponHint sturmWeaponHint;
    // Start is called before the first frame update
    protected void Start()
    {
        hisImage = GetComponent<Image>();
    }
    public virtual void OnPointerClick(PointerEventData eventData)
    {
        // Both colors go by reference, so the handler may change them; the next line paints
        // whatever highlightedColor it leaves.
        playerWeapon.PressWeaponButton(number,ref basicColor, ref highlightedColor); // навешивает верхний слой от куда приходит предыдущий цвет
        hisImage.color = highlightedColor;
        sturmWeaponHint.DeactivateHint(); // это чтобы пропадала подсказка при воздействии на бонусы на экране
    }

    

    public void OnPointerEnter(PointerEventData eventData)
    {
        basicColor = hisImage.color;
        hisImage.color = highlightedColor;
        sturmWeaponHint.PrepareHint(number, rectPoss, hintType);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        hisImage.color = basicColor;
        sturmWeaponHint.DeactivateHint();
    }
}
