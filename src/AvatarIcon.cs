/*
 * Forwards pointer click, enter and exit on one avatar icon to the shared AvatarPanel, tagged with
 * this icon's index.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AvatarIcon : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] private AvatarPanel avatarPanel;
    /// <summary>
    /// Must equal this icon's position in the panel's avatarImages and avatarFrames arrays, which
    /// the panel indexes with it directly.
    /// </summary>
    [SerializeField] private int hisIndex;
    #region IPointerClickHandler implementation

    public void OnPointerClick(PointerEventData eventData)
    {
        avatarPanel.OnIconClicked(hisIndex);
    }

    #endregion

    #region IPointerEnterHandler implementation

    public void OnPointerEnter(PointerEventData eventData)
    {
        avatarPanel.OnIconEnter(hisIndex);
    }

    #endregion

    #region IPointerExitHandler implementation

    public void OnPointerExit(PointerEventData eventData)
    {
        avatarPanel.OnIConExit(hisIndex);
    }
    #endregion
}
