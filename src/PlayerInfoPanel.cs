/*
 * Shows the current avatar, opens the avatar chooser on click and shows statistics while the
 * pointer is over it. Start reads Store.AVATAR_SPRITES at Store.AVATAR_INDEX once.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlayerInfoPanel : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] private GameObject avatarPanel;
    [SerializeField] private Image currentAvatarImage;
    [SerializeField] private GameObject statistics; // панелька ниже

    #region MonoBehaviour callbacks
    void Start()
    {
        currentAvatarImage.sprite = Store.AVATAR_SPRITES[Store.AVATAR_INDEX];
    }
    #endregion 

    #region IPointerClickHandler implementation

    public void OnPointerClick(PointerEventData eventData)
    {
        // Both references are optional; when one is unassigned, its handlers return without doing
        // anything.
        if (avatarPanel == null)
        {
            return;
        }

        avatarPanel.SetActive(true); // активировали панельку с выбором аватарки
    }

    #endregion

    #region IPointerEnterHandler implementation

    public void OnPointerEnter(PointerEventData eventData)
    {
        if(statistics == null)
        {
            return;
        }

        statistics.SetActive(true);
    }

    #endregion

    #region IPointerExitHandler implementation
    public void OnPointerExit(PointerEventData eventData)
    {
        if (statistics == null)
        {
            return;
        }

        statistics.SetActive(false);
    }
    #endregion
}
