/*
 * Shows a hunt invitation on start while Store.HUNT is set, with texts in the language chosen by
 * Store.LANGUAGE. Both answers clear the flag, and accepting also calls SecondaryMenu.DelayedStart
 * with 9.
 */
using UnityEngine;
using UnityEngine.UI;

public class StealthInvite : MonoBehaviour
{
    [SerializeField] private Text huntInviteText;
    [SerializeField] private Text inviteHuntButtonText;
    [SerializeField] private Text ignoreText;
    [SerializeField] private GameObject huntInvite;

    /// <summary>
    /// Row 0 is English and row 1 Russian; the columns are the prompt, the hunt button and the
    /// ignore label. LANGUAGE % 2 keeps any non-negative value in range.
    /// </summary>
    private string[,] textConstants = new string[,]
    {
        {"Enemy leaders have been\ndetected in your territories.\nWant to send a Copycat?", "Hunt", "Ignore"},
        {"Замечена активность вражеских лидеров\nна ваших территориях.\nХотите послать Подражателя?", "Охотиться", "Игнорировать"}
    };
    private SecondaryMenu secondaryMenu;

    private void Start()
    {
        secondaryMenu = GetComponent<SecondaryMenu>();
        if(Store.HUNT)
        {
            huntInviteText.text = textConstants[Store.LANGUAGE % 2, 0];
            ignoreText.text = textConstants[Store.LANGUAGE % 2, 2];
            inviteHuntButtonText.text = textConstants[Store.LANGUAGE % 2, 1];
            huntInvite.SetActive(true);
        }
    }

    public void Refuse()
    {
        Store.HUNT = false;
        huntInvite.SetActive(false);
    }

    public void StartHunt()
    {
        Store.HUNT = false;
        secondaryMenu.DelayedStart(9);
    }

}
