/*
 * Runs the citadel screen: it fills localized texts, shows a sabotage dialog, opens and closes a
 * per-temple panel and handles upgrades. Temple levels come from Store.TEMPLES: -2 gets only
 * generic text, -1 is ruins that can be rebuilt, and 0 to 5 are built levels. Upgrading spends
 * Store.POSTULATES at a price indexed by level + 1. The upgrade then refreshes the panel, the
 * ruins and the tower display. Opening and closing the panel drive CameraMover, activating it
 * first because it deactivates itself after each move. While Store.SABOTAGE is set, the panel
 * cannot open and scene-switch buttons stay disabled until the losses dialog is acknowledged.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CitadelController : MonoBehaviour
{
    [SerializeField] private Text templeNameText;
    [SerializeField] private Text templeDescriptionText;
    [SerializeField] private Text upgradeButtonText;
    [SerializeField] private Text enterTempleText;
    
    [SerializeField] private Text conterSabotageText;
    [SerializeField] private Text ignoreText;
    [SerializeField] private Text undestoodText;
    [SerializeField] private Text inviteSabotageText;
    [Tooltip("Указать сылку на носитель квадратиков с подсказками")]
    [SerializeField] private GameObject hintImageCarrier;
    [SerializeField] private Image[] squareImages;
    [SerializeField] private GameObject upgradeButton;
    [SerializeField] private GameObject enterTempleButton;
    [SerializeField] private GloryReflector gloryReflector;
    [SerializeField] private GameObject sabotageInvite;
    [SerializeField] private GameObject[] sabotageButtons;
    [SerializeField] private Button[] startAnotherSceneBattons;

    [Tooltip("Ссылки на скрипты храмов")]
    [SerializeField] private Temple[] temples;

    [SerializeField] private CameraMover cameraMover;
    [SerializeField] private GameObject templeHint;
    private Text templeHintText;
    private RuinsController ruinsController;
    private BlessingReflectorCitadel blessingReflectorCitadel;

    private void Start()
    {
        // A pending sabotage shows its dialog and locks the scene buttons; UndestoodLosses
        // releases them.
        if (Store.SABOTAGE)
        {
            conterSabotageText.text = ConstantRepository.GetTextConstantCitadel(3);
            ignoreText.text = ConstantRepository.GetTextConstantCitadel(4);
            undestoodText.text = ConstantRepository.GetTextConstantCitadel(6);
            inviteSabotageText.text = ConstantRepository.GetTextConstantCitadel(5);
            sabotageInvite.SetActive(true);
            ChangeButtonStatus(false);
        }
        // Preloads the level -1 to 0 rebuild price, priceOfUprgade[0].
        upgradeButtonText.text = ConstantRepository.GetTextConstantCitadel(0) + priceOfUprgade[0].ToString();
        enterTempleText.text = ConstantRepository.GetTextConstantCitadel(10);
        templeHintText = templeHint.GetComponentInChildren<Text>();
        blessingReflectorCitadel = GetComponent<BlessingReflectorCitadel>();
        blessingReflectorCitadel.DelayedStart(ConstantRepository.GetTextConstantCitadel(13), ConstantRepository.GetTextConstantCitadel(14), 
            ConstantRepository.GetTextConstantCitadel(15));
        // Both sibling components are initialized from here through DelayedStart.
        ruinsController = GetComponent<RuinsController>();
        ruinsController.DelayedStart();
    }

    /// <summary>
    /// Sets interactable on every scene-switch button.
    /// </summary>
    private void ChangeButtonStatus(bool activate)
    {
        for (int a = 0; a < startAnotherSceneBattons.Length; a++)
        {
            startAnotherSceneBattons[a].interactable = activate;
        }
    }

    //стоимость uprgade для храмов - 5 {-1, 0, 1, 2, 3, 4,}
    private readonly int[] priceOfUprgade = new int[] { 60, 96, 154, 246, 394, 630 };
    private bool templePanelOpened;
    private int openedTemple;

    public void OpenTemplePanel(int n)
    {
        if (Store.SABOTAGE) { return; }
        openedTemple = n;
        int level = Store.TEMPLES[n];
        templePanelOpened = true;
        // Level -2 sets only the generic name and description; it does not touch the upgrade
        // button or the level squares.
        if (level == -2)
        {
            templeNameText.text = ConstantRepository.GetTextConstantCitadel(11);
            templeDescriptionText.text = ConstantRepository.GetTextConstantCitadel(12);
        }
        else if (level == -1)
        {
            templeNameText.text = ConstantRepository.GetTextConstantCitadel(11);
            templeDescriptionText.text = ConstantRepository.GetRuinDescription(n);
            // Price index is level + 1: ruins at -1 pay 60 to reach level 0, and level 4 pays 630
            // to reach level 5.
            upgradeButtonText.text = ConstantRepository.GetTextConstantCitadel(0) + priceOfUprgade[level + 1].ToString() ;
            upgradeButton.SetActive(true);
        }
        else
        {
            templeNameText.text = ConstantRepository.GetLongTempleName(n);
            templeDescriptionText.text = ConstantRepository.GetTempleDescription(n);
            hintImageCarrier.SetActive(true);
            // Level 5 is the top; priceOfUprgade has no index 6, so the button is hidden.
            if (level < 5)
            {
                upgradeButtonText.text = ConstantRepository.GetTextConstantCitadel(0) + priceOfUprgade[level + 1].ToString();
                upgradeButton.SetActive(true);
            }
            else
            {
                upgradeButton.SetActive(false);
            }
            FillImages(level);
            // Only temple 10 gets the enter button.
            if (n == 10)
            {
                enterTempleButton.SetActive(true);
            }
        }
        // CameraMover turns its own GameObject off after each move, so it must be switched on
        // before MoveTo.
        cameraMover.gameObject.SetActive(true);
        cameraMover.MoveTo(openedTemple);
    }

    /// <summary>
    /// Gives squares 0 to n the spriteUpgraded sprite and squares n + 1 to 5 the spriteNotUpgraded
    /// sprite; level 2 marks three of six, level 0 marks one. Requires six images.
    /// </summary>
    private void FillImages(int n)
    {
        for (int a = 0; a < n + 1; a++)
        {
            squareImages[a].sprite = spriteUpgraded;
        }
        for (int a = n + 1; a < 6; a++)
        {
            squareImages[a].sprite = spriteNotUpgraded;
        }
    }

    public void DysplayHint(bool show, int imageNumber)
    {
        if (show)
        {
            // Uses openedTemple, so the hint only matches after OpenTemplePanel has run.
            templeHintText.text = ConstantRepository.GetUpgradeDescription(openedTemple, imageNumber); 
            templeHint.SetActive(true);
        }
        else
        {
            templeHint.SetActive(false);
        }
    }

    public void UpgradeTemple()
    {
        // Works on openedTemple and relies on the upgrade button being hidden at level 5, since
        // the price table ends at index 5.
        int level = Store.TEMPLES[openedTemple];       
        int upgradePrice = priceOfUprgade[level + 1];
        if (Store.POSTULATES >= upgradePrice)
        {
            level++;
            Store.TEMPLES[openedTemple] = level;
            // Reopening with the new level refreshes the texts, price, squares and buttons, and
            // also restarts the camera move toward the same temple.
            OpenTemplePanel(openedTemple);
            Store.POSTULATES -= upgradePrice;
            gloryReflector.UpdatePlayerInfo();
            // Level 0 right after an upgrade means the ruins were just rebuilt.
            if (level == 0)
            {
                AudioRepository.PlaySound("TargetComplete");
                templeNameText.text = ConstantRepository.GetLongTempleName(openedTemple);
                templeDescriptionText.text = ConstantRepository.GetTempleDescription(openedTemple);
                ruinsController.RebuildTemple(openedTemple);
                if (openedTemple == 12) //если это Башня, нужно обновить отображение на Игровой доске
                {
                    blessingReflectorCitadel.BuildTower();
                }
            }
            else
            {
                AudioRepository.PlaySound("BuySound");
                if(openedTemple == 12)
                {
                    blessingReflectorCitadel.UpgradeTower();
                    // Returning here skips the rarity check, which concerns only temple 7.
                    return;
                }
                // For temple 7, SeldomAdjust runs only on reaching level 4 or 5.
                if (openedTemple == 7 && (Store.TEMPLES[openedTemple] == 5 || Store.TEMPLES[openedTemple] == 4)) //не нудно пересохранять настройки редкости, они почти не меняются на этих уровнях
                {
                    print("РЕДКАЯ КОРРЕКТИРОВКА ВЫПОЛНЕНА");
                    Store.SeldomAdjust(); //пересохранить настройки редкости, нужны для ежедневных публикаций
                }
            }
        }
        else
        {
            // With too few postulates, neither the level nor the balance changes.
            AudioRepository.Disagreement();
            print("Not Enough Postulates");
        }
    }

    public bool PANEL_OPENED { get => templePanelOpened; set => templePanelOpened = value; }

    public void CloseTemplePanel()
    {
        templePanelOpened = false;
        enterTempleButton.SetActive(false);
        upgradeButton.SetActive(false);
        hintImageCarrier.SetActive(false);
        // openedTemple still indexes the temple from the last OpenTemplePanel call.
        temples[openedTemple].PanelClosed();
        cameraMover.gameObject.SetActive(true);
        // -1 tells CameraMover to return from the stored temple to the base pose.
        cameraMover.MoveTo(-1);
    }

    public void CalculateLosses()
    {
        // Takes up to 5 postulates and 250 battle power, clamped to what the player has. With 3
        // postulates, 3 are taken and the balance becomes 0; the message reports the amounts
        // actually taken.
        int postulatesToTake = 5;
        int battlePowerToTake =  250;
        if (postulatesToTake > Store.POSTULATES)
        {
            postulatesToTake = Store.POSTULATES;
            Store.POSTULATES = 0;
        }
        else
        {
            Store.POSTULATES -= postulatesToTake;
        }
        if(battlePowerToTake > Store.AVAILABLE_GP)
        {
            battlePowerToTake = Store.AVAILABLE_GP;
            Store.AVAILABLE_GP = 0;
        }
        else
        {
            Store.AVAILABLE_GP = Store.AVAILABLE_GP - battlePowerToTake;
        }
        // Swaps the counter and ignore buttons for the acknowledge button.
        sabotageButtons[0].SetActive(false);
        sabotageButtons[1].SetActive(false);
        sabotageButtons[2].SetActive(true);
        gloryReflector.UpdatePlayerInfo();
        inviteSabotageText.text = ConstantRepository.GetTextConstantCitadel(7) + postulatesToTake.ToString() + ConstantRepository.GetTextConstantCitadel(8) + battlePowerToTake.ToString() + ConstantRepository.GetTextConstantCitadel(9);
    }
    public void UndestoodLosses()
    {
        // Closing the dialog clears the sabotage flag and re-enables scene switching.
        sabotageButtons[2].SetActive(false);
        sabotageInvite.SetActive(false);
        Store.SABOTAGE = false;
        ChangeButtonStatus(true);
    }
    //конец диалога
    private bool summonHero;
    public void EndConversationAndMaybeSummonHero()
    {
        // The flag is set through SUMMON_HERO and consumed once, so the effect plays only once per
        // set.
        if (summonHero)
        {
            summonHero = false;
            StartCoroutine(DelayedPartciles());
        }
        dialogeWindowGo.SetActive(false);
    }

    [Header("Блок призыва Героя в Храме")]
    [SerializeField] private GameObject summonParticleGO;
    [SerializeField] private GameObject dialogeWindowGo;
    /// <summary>
    /// After 0.5 s it shows the particles and plays Teleport, then 3 s later plays AccentChain.
    /// </summary>
    private IEnumerator DelayedPartciles()
    {
        yield return new WaitForSeconds(0.5f);
        summonParticleGO.SetActive(true);
        AudioRepository.PlaySound("Teleport");
        yield return new WaitForSeconds(3);
        AudioRepository.PlaySound("AccentChain");
    }
    public bool SUMMON_HERO { set => summonHero = value; }
    [Header("Спрайты уровней здания")]
    [Tooltip("Спрайт не улучшенного уровня")]
    [SerializeField] private Sprite spriteUpgraded;
    [Tooltip("Спрайт УЖЕ улучшенного уровня")]
    [SerializeField] private Sprite spriteNotUpgraded;
}
