/*
 * Overrides the inherited click handler with an empty body, so this ShopButton ignores clicks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TempleStoryFreska : ShopButton
{
    public override void OnPointerClick(PointerEventData eventData)
    {
    }
}
