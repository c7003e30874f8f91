/*
 * Shows the avatar choices and keeps one marked as selected. Start fills the images from Store and
 * marks Store.AVATAR_INDEX. AvatarIcon reports hover and clicks here. A click writes the new index
 * to Store, moves the selected frame, updates the preview and hides the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarPanel : MonoBehaviour
{
    [SerializeField] private Image[] avatarImages;
    [SerializeField] private Image[] avatarFrames;
    /// <summary>
    /// Index 0 is the plain frame, 1 the hover frame and 2 the selected frame.
    /// </summary>
    [SerializeField] private Sprite[] possibleFrames;
    [SerializeField] private Image currentAvatarImage;

    private Sprite[] tempSprites;
    private int tempIndex;

    [SerializeField] private GameObject hisParent;

    // Start is called before the first frame update
    void Start()
    {
        tempSprites = Store.AVATAR_SPRITES;
        tempIndex = Store.AVATAR_INDEX;

        for (int i = 0; i < 36; i++)
        {
            avatarImages[i].sprite = tempSprites[i];

            if(i == tempIndex)
            {
                avatarFrames[i].sprite = possibleFrames[2];
            }
        }
    }

    public void OnIconEnter(int index)
    {
        avatarFrames[index].sprite = possibleFrames[1];
    }
    public void OnIConExit(int index)
    {
        // On exit the current choice gets its selected frame back, not the plain one.
        if(tempIndex == index)
        {
            avatarFrames[index].sprite = possibleFrames[2];
        } else
        {
            avatarFrames[index].sprite = possibleFrames[0];
        }
    }

    public void OnIconClicked (int index)
    {
        // The old frame is reset before tempIndex moves; otherwise it would keep the selected
        // look.
        avatarFrames[tempIndex].sprite = possibleFrames[0];
        Store.AVATAR_INDEX = index; // изменили значение в Хранилище и остально не заморачиваемся

        tempIndex = index;
        avatarFrames[tempIndex].sprite = possibleFrames[2];
        currentAvatarImage.sprite = tempSprites[index];
        hisParent.SetActive(false); // действия окончены, отключили менюшку
    }
}
