/*
 * Handles clicks on a temple fresco tile by asking templeController what the click did, passing
 * the button's shop index and its anchored position. The returned status picks the visible
 * response: show a crack sprite, hide the tile, or play the disagreement sound. The frame image
 * used here comes from ShopButton.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TempleFreskaButton : ShopButton
{
    [SerializeField]
    private TempleController templeController;

    [SerializeField]
    private Image crackImage;
    private int crackSpriteIndex;

    private RectTransform rectTransform;
    private FreskaStatus status;

    private void Awake()
    {
        // The RectTransform is cached in Awake so that its anchored position is ready on the first
        // click.
        rectTransform = GetComponent<RectTransform>();
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // crackSpriteIndex is filled through the out parameter, and its value is only used in the
        // crashes case.
        status = templeController.CanIClearFreska(this.shopButIndex, rectTransform.anchoredPosition, out crackSpriteIndex);
        switch (status)
        {            
            case FreskaStatus.crashes:
                hisFrameImage.color = Color.white;
                crackImage.sprite = templeController.GetCrackSprite(crackSpriteIndex);
                break;
            case FreskaStatus.removed:
                hisFrameImage.color = Color.white;
                // Crack sprite 0 is assigned before the tile's GameObject is deactivated.
                crackImage.sprite = templeController.GetCrackSprite(0);
                this.gameObject.SetActive(false);
                break;
            case FreskaStatus.remains:
                AudioRepository.Disagreement();
                break;
        }       
    }
}
