/*
 * Makes the demo buttons interactable once the player has more than five campaign wins. The check
 * runs 0.1 seconds after Start rather than during Start itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemoButtonsActiivator : MonoBehaviour
{
    [SerializeField]
    private Button[] demoButtons;

    private void Start()
    {
        // Invoke finds DelayedStart by its name, so renaming that method breaks the call without
        // any compile error.
        Invoke("DelayedStart", 0.1f);
    }

    private void DelayedStart()
    {
        // The comparison is strict: five wins leave the buttons as they are, and six enable them.
        if (Store.CAMPAIGN_WINS > 5)
        {
            for (int i = 0; i < demoButtons.Length; i++)
            {
                demoButtons[i].interactable = true;
            }
        }
    }
}
