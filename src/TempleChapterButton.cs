/*
 * Routes a click on this shop-style button to the temple controller, passing the button's index as
 * the chapter.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TempleChapterButton : ShopButton
{
    [SerializeField]
    private TempleController templeController;
    public override void OnPointerClick(PointerEventData eventData)
    {
        templeController.ChapterButtonClicked(shopButIndex);
    }
}
