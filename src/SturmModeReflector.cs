/*
 * Shows which Sturm modes are active and sets their static flags. In a demo scene, Start clears
 * all modes and shows the first icon panel. Otherwise, when SturmModificator.SELECTED_MODE is not
 * empty, it shows the second panel and fills one BlessingInterface per selected mode.
 * ActivateSturmMode is the entry point that SturmModeHint clicks use.
 */
using UnityEngine;

public class SturmModeReflector : MonoBehaviour
{
    [SerializeField]
    private bool demo;
    [SerializeField]
    private GameObject[] modeIconsPanels;
    [TooltipAttribute("ссылки на 4 иконки Ситуаций для режима Кампании")]
    [SerializeField]
    private BlessingInterface[] blessingInterfaces;

    private void Start()
    {
        if (demo)
        {
            SturmModificator.DisableAllModes();
            modeIconsPanels[0].SetActive(true);
            return;
        }

        // Up to four modes fit. Modes fill blessingInterfaces in list order, and slots from
        // selectedModsCount up to 3 are hidden. With no modes selected, neither panel is turned on
        // here.
        int selectedModsCount = SturmModificator.SELECTED_MODE.Count;
        if (selectedModsCount > 0)
        {
            modeIconsPanels[1].SetActive(true);
            for (int i = 0; i < selectedModsCount; i++)
            {
                blessingInterfaces[i].Set(SturmModificator.SELECTED_MODE[i]);
            }
            for (int i = selectedModsCount; i < 4; i++)
            {
            blessingInterfaces[i].gameObject.SetActive(false);
            }
        }
    }

    public void ActivateSturmMode(int n, bool activate)
    {
        // Codes 22 to 30 each map to one static flag. Any other code only logs and leaves every
        // flag unchanged.
        switch (n)
        {
            case 22:
                SturmModificator.ENTRAPMENT = activate;
                break;

            case 23:
                SturmModificator.SPELLBOUND = activate;
                break;

            case 24:
                SturmModificator.PSYCHO = activate;
                break;

            case 25:
                SturmModificator.WARLOCK = activate;
                break;

            case 26:
                SturmModificator.ACID = activate;
                break;

            case 27:
                SturmModificator.SPECIALIST = activate;
                break;
            case 28:
                SturmModificator.CACHES = activate;
                break;
            case 29:
                SturmModificator.OBSTACLES = activate;
                break;
            case 30:
                SturmModificator.HOSTAGES = activate;
                break;

            default:
                Debug.Log("Неверный индекс мода");
                break;
        } // switch
    }
} // class
