/*
 * Fills the main-menu and citadel UI with localized text and player stats. Display(n) first
 * applies the language font to every listed text. It then writes either the main-menu labels (n 1)
 * or the citadel labels, a delayed animated phrase and battle statistics (n 2), and for any n it
 * refreshes the settings labels and player info. Texts come from ConstantRepository by index, and
 * fonts come from possibleFonts by languageNumber, which is copied from Store.LANGUAGE before each
 * font change. ChangeStatisticsStatus toggles the statistics panel on its own.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class GloryReflector : MonoBehaviour, IPlayerPanelReflector, IFontChanger
{
    /// <summary>
    /// Index into possibleFonts; Display and ChangeOnlyLanguageNameFont set it from Store.LANGUAGE.
    /// </summary>
    private int languageNumber;

    [Header("Основные элементы")]
    [SerializeField]
    private Text inputFieldText;
    [SerializeField]
    private Text campaignButtonText;
    [SerializeField]
    private Text freeGameText;
    [SerializeField]
    private Text bonusopediaText;
    [SerializeField]
    private Text creditButtonText;
    [SerializeField]
    private Text exitButtonText;
    [SerializeField]
    private Text challengerText;
    [SerializeField]
    private Text avatarPropositionText;
    [SerializeField]
    private Text activeLanguageText;

    [Header("Блок славы")]
    [SerializeField]
    private Text unusedGloryValueText;
    [SerializeField]
    private Text postulateValueText;
    [SerializeField]
    private Text backToMenuText;
    [SerializeField]
    private Text playerNameText;
    [SerializeField]
    private Text closeTemplePanelText;

    [Header("Прочее")]
    [SerializeField]
    private Advisor advisor;
    [SerializeField]
    private AnimatedTextSimple animatedTextSimple;

    /// <summary>
    /// possibleFonts is indexed by language number; allTextOnCanvas lists every Text whose font
    /// follows the language.
    /// </summary>
    [Header("Блок смены шрифтов")]
    [SerializeField]
    private Font[] possibleFonts;
    [SerializeField]
    private Text[] allTextOnCanvas;


    /// <summary>
    /// Filled by SetSettingsConstants from ConstantRepository settings indices 0 to 12, in field
    /// order.
    /// </summary>
    [Header("Поля интерфейса связанные с меню настроек. Только константы")]
    [SerializeField]
    protected Text settingsMenuNameText;
    [SerializeField]
    protected Text audioTitleText;
    [SerializeField]
    protected Text graphicsTitleText;
    [SerializeField]
    protected Text masterTitleText;
    [SerializeField]
    protected Text musicTitleText;
    [SerializeField]
    protected Text soundTitleText;
    [SerializeField]
    protected Text resolutionTitleText;
    [SerializeField]
    protected Text fullScreenTittleText;
    [SerializeField]
    protected Text adviceTitleText;
    [SerializeField]
    protected Text adviceButtonText;
    [SerializeField]
    protected Text resetAllText;
    [SerializeField]
    protected Text surrenderText;
    [SerializeField]
    protected Text settingsResumeText;

    [Header("Статистика завершенных сражений")]
    [SerializeField]
    private GameObject statisticsCarrier;
    [SerializeField]
    private TMP_Text  finishedSturms;
    [SerializeField]
    private TMP_Text finishedRetreats;
    [SerializeField]
    private TMP_Text finishedSabotages;
    [SerializeField]
    private TMP_Text finishedHuts;

    /// <summary>
    /// Starts false, so the first ChangeStatisticsStatus call shows statisticsCarrier and the next
    /// one hides it again.
    /// </summary>
    private bool statisticsEnabled;

    public void ChangeStatisticsStatus()
    {
        statisticsEnabled = !statisticsEnabled;
        statisticsCarrier.SetActive(statisticsEnabled);
    }

    /// <summary>
    /// Reads languageNumber rather than Store.LANGUAGE, so callers set languageNumber first, as
    /// Display does.
    /// </summary>
    public void ChangeFont()
    {
        foreach (Text s in allTextOnCanvas)
            s.font = possibleFonts[languageNumber];
    }

    public void ChangeOnlyLanguageNameFont()
    {
        // Keeps languageNumber on the current language so ChangeFont can follow directly.
        languageNumber = Store.LANGUAGE;
        // Picks the font of the other language: LANGUAGE 0 gives ((0+1)%2)=1, and LANGUAGE 1 gives
        // ((1+1)%2)=0.
        activeLanguageText.font = possibleFonts[((Store.LANGUAGE % 2)+1)%2];
    }
    /// <summary>
    /// 1-mainMenu  2-citadel
    /// </summary>
    /// <param name="n"></param>
    public void Display(int n)
    {
        // Fonts are applied before any text is written, for every n. Values other than 1 and 2
        // still refresh the settings labels and player info.
        languageNumber = Store.LANGUAGE;
        ChangeFont();
        if (n == 1)
        {
            avatarPropositionText.text = ConstantRepository.GetTextConstantMainMenu(0);
            challengerText.text = ConstantRepository.GetTextConstantMainMenu(1);
            inputFieldText.text = ConstantRepository.GetTextConstantMainMenu(2);
            campaignButtonText.text = ConstantRepository.GetTextConstantMainMenu(3);
            freeGameText.text = ConstantRepository.GetTextConstantMainMenu(4);
            bonusopediaText.text = ConstantRepository.GetTextConstantMainMenu(5);
            creditButtonText.text = ConstantRepository.GetTextConstantMainMenu(6);
            exitButtonText.text = ConstantRepository.GetTextConstantMainMenu(7);
            activeLanguageText.text = ConstantRepository.GetTextConstantMainMenu(8);
           
            // The advisor is optional; when it is assigned, it refreshes its advice after the
            // main-menu labels are set.
            if (advisor != null)
                advisor.UpdateAdvise();
        }
        else if (n == 2)
        {
            SetTextConstantsCitadel();
            // Invoke finds the method by its string name, so renaming DelayedDysplay silently
            // stops the phrase. The phrase runs one second later.
            Invoke("DelayedDysplay", 1);

            TemporaryStatisticsReflect();
        }
        SetSettingsConstants();
        UpdatePlayerInfo();
    }

    /// <summary>
    /// Expects Observer.MODES_PLAYED to hold at least four counts, read in the order of the four
    /// TMP_Text fields.
    /// </summary>
    private void TemporaryStatisticsReflect()
    {
        finishedSturms.text = "Finsihed Sturms "+Observer.MODES_PLAYED[0].ToString();
        finishedRetreats.text = "Finished Retreats " + Observer.MODES_PLAYED[1].ToString();
        finishedSabotages.text = "Finished Sabotages "+Observer.MODES_PLAYED[2].ToString();
        finishedHuts.text="Finished Hunts "+ Observer.MODES_PLAYED[3].ToString();
    }

    private void SetTextConstantsCitadel()
    {
        // Citadel constants 20 and 19 label the temple-panel close button and the back-to-menu
        // button.
        closeTemplePanelText.text= ConstantRepository.GetTextConstantCitadel(20);
        backToMenuText.text = ConstantRepository.GetTextConstantCitadel(19);
    }

    private void SetSettingsConstants()
    {
        
        settingsMenuNameText.text = ConstantRepository.GetTextConstantSettings(0);
        audioTitleText.text = ConstantRepository.GetTextConstantSettings(1);
        graphicsTitleText.text = ConstantRepository.GetTextConstantSettings(2);
        masterTitleText.text = ConstantRepository.GetTextConstantSettings(3);
        musicTitleText.text = ConstantRepository.GetTextConstantSettings(4);
        soundTitleText.text= ConstantRepository.GetTextConstantSettings(5);
        resolutionTitleText.text = ConstantRepository.GetTextConstantSettings(6);
        fullScreenTittleText.text= ConstantRepository.GetTextConstantSettings(7);
        adviceTitleText.text = ConstantRepository.GetTextConstantSettings(8);
        adviceButtonText.text = ConstantRepository.GetTextConstantSettings(9);
        resetAllText.text = ConstantRepository.GetTextConstantSettings(10);
        surrenderText.text= ConstantRepository.GetTextConstantSettings(11);
        settingsResumeText.text= ConstantRepository.GetTextConstantSettings(12);
    }

    public void UpdatePlayerInfo()
    {
        // Concatenating with an empty string turns the numeric store values into text.
        postulateValueText.text = Store.POSTULATES + "";
        unusedGloryValueText.text = Store.AVAILABLE_GP + "";
        playerNameText.text = Store.PLAYER_NAME;

    }

    protected void DelayedDysplay()
    {
        // Shows citadel text constant 18 through animatedTextSimple, passing 1 and
        // AnStatus.inPoint as given.
        animatedTextSimple.DysplayPhrase( ConstantRepository.GetTextConstantCitadel(18), 1, AnStatus.inPoint);
    }
}
