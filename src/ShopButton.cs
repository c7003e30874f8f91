/*
 * One of three shop tab buttons. Clicking a tab that is not already open deactivates the current
 * content and marks this tab in the one-hot SHOP_BUT_OPENED array on ShopController. It then
 * highlights the tab and enables its section: skyboxes for 0, chessmen sets for 1, deck for 2.
 * Hovering tints the frame, and leaving resets it to white.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShopButton : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{

    [SerializeField] protected int shopButIndex;
    [SerializeField] private ShopController shopController;
    [SerializeField] protected Image hisFrameImage;


    public virtual void OnPointerClick(PointerEventData eventData)
    {
        // Clicking the tab that is already open returns before anything is deactivated or
        // re-enabled.
        if (shopController.SHOP_BUT_OPENED[shopButIndex] == 1) return;

        shopController.DeactivateAllNoNeeded();

        switch (shopButIndex)
        {
            case 0:

                shopController.SHOP_BUT_OPENED = new int[] { 1, 0, 0 };
                shopController.HighLightImage(0);
                shopController.EnableSkyboxesChoice();
                break;

            case 1:
                shopController.SHOP_BUT_OPENED = new int[] { 0, 1, 0 };
                shopController.HighLightImage(1);
                shopController.EnableChessmenSet();
                break;

            case 2:
                shopController.SHOP_BUT_OPENED = new int[] { 0, 0, 1 };
                shopController.HighLightImage(2);
                shopController.EnableDeck();
                break;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        hisFrameImage.color = new Color(0.6901f, 0.549f, 0.549f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        hisFrameImage.color = Color.white;
    }
}
