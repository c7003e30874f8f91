/*
 * Animates a shop figure on hover and click and drives ShopCameraMover around it. Hover lifts the
 * non-combat pose unless the figure is selected. Once the figure is selected, a first click plays
 * a pain reaction in its voice and a second click clears the selection.
 */
using UnityEngine;

public class SimpleAmazon : MonoBehaviour
{
    [Tooltip("Ссылка носитель ключевых котроллеров")]
    [SerializeField] private GameObject allSetsGo;
    [Tooltip("Указать индекс оружия влияющий на характер анимации")]
    [SerializeField] private int weaponState;
    bool selected;
    bool clicked;
    Animator animator;
    ShopController shopController;
    ShopCameraMover shopCameraMover;
    [Tooltip("Индекс фигуры")]
    [SerializeField] int hisIndex;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        animator.applyRootMotion = false;
        shopController = allSetsGo.GetComponent<ShopController>();
        shopCameraMover = allSetsGo.GetComponent<ShopCameraMover>();
    }
    private void OnEnable()
    {
        animator.SetInteger("WeaponState", weaponState);
        animator.SetBool("NonCombat", true);
    }
    private void OnMouseEnter()
    {
        if (!selected)
        {
            animator.SetBool("NonCombat", false);
            shopCameraMover.TryTurnOff(hisIndex, this);
        }

    }
    private void OnMouseExit()
    {
        if (!selected)
        {
            animator.SetBool("NonCombat", true);
            shopCameraMover.TurnOnNeighbours();
        }
    }
    private void OnMouseDown()
    {
        if (selected)
        {
            if (!clicked)
            {
                animator.SetTrigger("Pain");
                // SEX_INDEX is set before HurtSound because HurtSound reads it to choose the male
                // or female groan array. figureSex is looked up by the shop's active set and this
                // figure's index.
                Store.SEX_INDEX = Store.figureSex[shopController.ACTIVE_INDEX, hisIndex];
                AudioRepository.HurtSound();
                clicked = !clicked;
            }
            else
            {
                selected = !selected;
                clicked = !clicked;
                animator.SetBool("NonCombat", true);
                shopCameraMover.TurnOnNeighbours();
            }
        }
    }
    /// <summary>
    /// Write-only, and it does not reset clicked.
    /// </summary>
    public bool SELECTED
    {
        set
        {
            selected = value;
        }
    }
}
