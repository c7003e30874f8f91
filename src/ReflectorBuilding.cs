/*
 * Fills a map sector's info panel, the player info block, the campaign progress panel and the
 * fixed labels from shared game state. Start caches sibling components and the language index,
 * applies fonts and texts, and schedules a delayed phrase. ShowPanel builds the panel from the
 * clicked cell's entries in Store.instanse.owner, fieldConstruct.heights and, when present,
 * ChessClansKeeper's domain map, and passes the capture target to SecondaryMenu. ConstructPanel
 * blocks buttons for half a second, and ClosePanel and UseBonus return early until then. UseBonus
 * works on the cell saved in reserved by the last panel build that showed the use button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ReflectorBuilding : MonoBehaviour, IPlayerPanelReflector, IFontChanger
{
    /// <summary>
    /// Set to true by ShowPanel and back to false by ClosePanel.
    /// </summary>
    public bool PanelActive { get; set; }
    /// <summary>
    /// Raised by ConstructPanel and cleared by UnblockButtons after 0.5 s; ClosePanel and UseBonus
    /// do nothing while it is true.
    /// </summary>
    public bool ButtonsBlocked { get; set; }
    public bool SettingsMenuOpened { get; set; }


    /// <summary>
    /// Passed to SturmModificator to choose or switch off mode icons each time the panel is built.
    /// </summary>
    [Tooltip("Указать ссылки на все четыре иконки МОДОВ в меню провинции")][SerializeField] private List<BlessingInterface> modeIcons;
    [SerializeField] private GameObject additionanlTextGo;
    /// <summary>
    /// Taken from additionanlTextGo in Start; that same GameObject is also passed to
    /// SturmModificator on each panel build.
    /// </summary>
    private Text youWillFaceText;

    [Header("Вспомогательные индикаторы формируют статитику кампании на отдельной панели")]
    [SerializeField] private Text coorText;

    [SerializeField] private Text badluckOnHuntText;

    [SerializeField] private Text copycatEffectivnesText;

    [SerializeField] private Text blackHeightsText;
    [SerializeField] private Text whiteHeightsText;
    [SerializeField] private Text blackWastelandsText;
    [SerializeField] private Text whiteWastelandsText;

    [SerializeField] private Text blackTitleText;
    [SerializeField] private Text whiteTitleText;

    [SerializeField] private Text heightsNameText;
    [SerializeField] private Text wastelandsNameText;

    [SerializeField] private Text campaignProgressText;
    [SerializeField] private Image campaingProgressImage;

    [Header("Индикаторы связанные с панелью сектора")] 
    [SerializeField] private Text buildingNameText;
    [SerializeField] private Text ownerNameText;
    [SerializeField] private Text sectorClanNameText;
    [SerializeField] private Text dangerLevelText;
    [SerializeField] private Text counterText;
    [SerializeField] private Image image;
    [SerializeField] private Text description;
    [SerializeField] private Text capButtonText;
    [SerializeField] private Text useButtonText;
    [SerializeField] private Text backButtonText;
    [SerializeField] private GameObject capButton;
    [SerializeField] private GameObject useButton;
    [SerializeField] private GameObject panel;

    [Header("Прочее")] 
    [SerializeField] private Text citadelText;
    [SerializeField] private Transform canvas;
    /// <summary>
    /// Indexed by building type plus an offset of 0 or 3 chosen by ownership, so indices 0 to 5
    /// cover domains and 6 is used for a cell without a domain; at least seven sprites are needed.
    /// </summary>
    [SerializeField] private Sprite[] buildingIcons;

    [SerializeField] private TMP_FontAsset[] tmpFonts;
    /// <summary>
    /// Index into possibleFonts and tmpFonts; read from Store.LANGUAGE in Start and read again in
    /// SetCampaignProgress.
    /// </summary>
    private int languageNumber;
    /// <summary>
    /// Picked by a uniform random index, so repeated entries weight the odds: 3 fills three of nine
    /// slots, a one in three chance.
    /// </summary>
    private int[] possiblePostulates = {1, 2, 2, 3, 3, 3, 4, 4, 5};
    /// <summary>
    /// Same weighting: 65 fills four of sixteen slots, so it comes up one time in four.
    /// </summary>
    private int[] possibleGloryPoints = {50, 55, 55, 60, 60, 60, 65, 65, 65, 65, 70, 70, 70, 75, 75, 80};

    [Header("Блок панели игрока")]
    [SerializeField] private Text postulateValueText;
    [SerializeField] private Text unusedGloryValueText;

    [SerializeField] private Text playerNameText;


    [Header("Блок смены шрифта")]
    [SerializeField] private Font[] possibleFonts;
    [SerializeField] private Text[] allTextOnCanvas;
    /// <summary>
    /// Applies the font for the current languageNumber to every listed Text, so languageNumber must
    /// be set before this runs.
    /// </summary>
    public void ChangeFont()
    {
        foreach (Text tx in allTextOnCanvas)
        {
            tx.font = possibleFonts[languageNumber];
        }
    }

    [Header("Поля интерфейса связанные с меню настроек. Только константы")]
    [SerializeField] protected Text settingsMenuNameText;
    [SerializeField] protected Text audioTitleText;
    [SerializeField] protected Text graphicsTitleText;
    [SerializeField] protected Text masterTitleText;
    [SerializeField] protected Text musicTitleText;
    [SerializeField] protected Text soundTitleText;
    [SerializeField] protected Text resolutionTitleText;
    [SerializeField] protected Text fullScreenTittleText;
    [SerializeField] protected Text adviceTitleText;
    [SerializeField] protected Text adviceButtonText;
    [SerializeField] protected Text resetAllText;
    [SerializeField] protected Text surrenderText;
    [SerializeField] protected Text settingsResumeText;

    private FieldConstruct fieldConstruct;
    private SecondaryMenu secondaryMenu;
    /// <summary>
    /// Cell whose use button was last shown; UseBonus and CreateFloatingText read it.
    /// </summary>
    private Vector2Int reserved;
    /// <summary>
    /// Highlight saved with reserved so UseBonus can hide its indicator.
    /// </summary>
    private BlockHighlight blockHighlight;

    
    [Header("Блок связанный с анимированным текстом")]
    [SerializeField] private GameObject floatingTextPrefab;

    [SerializeField] private AnimatedTextSimple animatedTextSimple;
    [SerializeField] private CopycatIndicatorPanel copycatIndicatorPanel;

    private Camera mainCam;

    [Header("Блок связанный с красными и белыми банерами на панели кампании")]
    [SerializeField] private GameObject[] redbanners;
    [SerializeField] private GameObject[] blueBanners;

    [SerializeField] private Transform[] transitPointsTransform; //просто для того чтобы задать переход для анимированного текста
    private Utils utils;
    
    /// <summary>
    /// Order matters: languageNumber is read before ChangeFont, and youWillFaceText is fetched
    /// before SetTextConstants writes to it.
    /// </summary>
    void Start()
    {
        fieldConstruct = GetComponent<FieldConstruct>();
        secondaryMenu = GetComponent<SecondaryMenu>();
        utils = GetComponent<Utils>();

        mainCam = Camera.main;
        languageNumber = Store.LANGUAGE;

        youWillFaceText = additionanlTextGo.GetComponent<Text>();
        // Effectiveness is read once here and never refreshed by this class.
        copycatEffectivnesText.text = ConstantRepository.GetTextConstantMap(24) + copycatIndicatorPanel.OVERALL_EFFECTIVNES.ToString() + "%";
        ChangeFont();
        UpdatePlayerInfo();
        SetTextConstants();

        // Invoked by method name, so renaming DelayedDysplay silently stops the phrase.
        Invoke("DelayedDysplay",1f);
    }
    private void SetTextConstants()
    {
        useButtonText.text = ConstantRepository.GetTextConstantMap(13);
        capButtonText.text = ConstantRepository.GetTextConstantMap(14);
        backButtonText.text = ConstantRepository.GetTextConstantMap(15);

        citadelText.text = ConstantRepository.GetTextConstantMap(16);
        // The counter shown here is rewritten in UseBonus each time a bad-luck charge is spent.
        badluckOnHuntText.text = ConstantRepository.GetTextConstantMap(23) + Store.BAD_LUCK_ON_HUNT.ToString();

        settingsMenuNameText.text = ConstantRepository.GetTextConstantSettings(0); ;
        audioTitleText.text = ConstantRepository.GetTextConstantSettings(1);
        graphicsTitleText.text = ConstantRepository.GetTextConstantSettings(2);
        masterTitleText.text = ConstantRepository.GetTextConstantSettings(3);      
        musicTitleText.text = ConstantRepository.GetTextConstantSettings(4);
        soundTitleText.text = ConstantRepository.GetTextConstantSettings(5);
        resolutionTitleText.text = ConstantRepository.GetTextConstantSettings(6);
        fullScreenTittleText.text = ConstantRepository.GetTextConstantSettings(7);
        adviceTitleText.text = ConstantRepository.GetTextConstantSettings(8);
        adviceButtonText.text = ConstantRepository.GetTextConstantSettings(9);
        resetAllText.text = ConstantRepository.GetTextConstantSettings(10);
        surrenderText.text = ConstantRepository.GetTextConstantSettings(11);
        settingsResumeText.text = ConstantRepository.GetTextConstantSettings(12);


        youWillFaceText.text = ConstantRepository.GetTextConstantMap(33);

    }

    public void Dysplay(string coor)
    {
        coorText.text = coor;

    }

    /// <summary>
    /// Content is built before the panel object is activated.
    /// </summary>
    public void ShowPanel(Vector2Int coors, BlockHighlight blockHighlight)
    {
        PanelActive = true;
        ConstructPanel(coors,blockHighlight);
        panel.SetActive(true);
    }
    /// <summary>
    /// Capture lines indexed by the cell's height value; entry 3 is never read because
    /// DefineLimitLine takes the domain's own captureLimitLine for that height.
    /// </summary>
    private readonly int[] constantLines = { 100, 175, 250, 900, 0, 0, 0, 0, 0, 250 }; 
    /// <summary>
    /// Scratch value shared by DefineLimitLine and UseBonus.
    /// </summary>
    int tmp;

    /// <summary>
    /// A height of 2 gives constantLines[2] = 250; a height of 3 looks up the domain at these
    /// coordinates instead, which must exist in DIC_DOMAINS.
    /// </summary>
    private int DefineLimitLine(Vector2Int coors)
    {
        tmp = fieldConstruct.heights[coors.y, coors.x];
        if (tmp != 3) { return constantLines[tmp]; }
        else
        {
            return ChessClansKeeper.instanse.DIC_DOMAINS[coors].captureLimitLine;
        }
    
    }
    /// <summary>
    /// numb becomes 3 for cells with owner 1 and stays 0 otherwise, shifting the icon index into
    /// the second group of sprites.
    /// </summary>
    private void ConstructPanel(Vector2Int coors, BlockHighlight BHlight)
    {
        ButtonsBlocked = true;
        // Invoked by method name; clicks on close or use are ignored for half a second after each
        // build.
        Invoke("UnblockButtons",0.5f);
        int numb = 0;
        if (Store.instanse.owner[coors.y,coors.x] == 1)
        {
            SturmModificator.ChooseModes(modeIcons, additionanlTextGo, fieldConstruct.heights[coors.y, coors.x], new Vector2Int(coors.x, coors.y));
            numb = 3;
            ownerNameText.text = ConstantRepository.GetTextConstantMap(26) + ConstantRepository.GetTextConstantMap(9) ;

            // The capture button appears only when CheckNeighbors finds an adjacent cell with
            // owner 0.
            if (CheckNeighbors(coors))
            {
                
                capButton.SetActive(true);
                // An active psycho mode replaces the height-based target with a fixed 125 lines.
                if (PsyhoExist())
                {
                    targetLimit = 125;
                }
                else
                {
                    targetLimit = DefineLimitLine(coors);
                }
                counterText.text = ConstantRepository.GetTextConstantMap(11) + targetLimit.ToString() + ConstantRepository.GetTextConstantMap(12);
                // SecondaryMenu receives both the line target and the sector it applies to.
                secondaryMenu.LINES_TO_OVERCOME = targetLimit;
                secondaryMenu.TARGET_SECTOR_COOR = coors;

                // FixDanger also writes Store.ENEMY_LEVEL, so merely showing a panel for an
                // owner-1 cell changes the stored enemy level.
                dangerLevelText.text = ConstantRepository.GetTextConstantMap(21) + FixDanger(fieldConstruct.heights[coors.y, coors.x]).ToString();
                
            }
            else
            {
                dangerLevelText.text = ConstantRepository.GetTextConstantMap(21) + FixDanger(fieldConstruct.heights[coors.y, coors.x]).ToString();
            }
        }
        else
        {
            // Cells whose owner is not 1 show danger 0 and leave Store.ENEMY_LEVEL unchanged.
            SturmModificator.TurnOffAllModes(modeIcons, additionanlTextGo);
            ownerNameText.text = ConstantRepository.GetTextConstantMap(26) + ConstantRepository.GetTextConstantMap(8);
            dangerLevelText.text = ConstantRepository.GetTextConstantMap(21) + 0.ToString();
            if (ChessClansKeeper.instanse.DIC_DOMAINS.ContainsKey(coors))
            {
                // Only a domain with zero turns left offers the use button; reserved and
                // blockHighlight are saved only on this path, and UseBonus depends on them.
                if (ChessClansKeeper.instanse.DIC_DOMAINS[coors].turnsLeft == 0)
                {
                    useButton.SetActive(true);
                    reserved = coors;
                    blockHighlight = BHlight;
                }
                else
                {
                    counterText.text = ConstantRepository.GetTextConstantMap(10) + ChessClansKeeper.instanse.DIC_DOMAINS[coors].turnsLeft.ToString();
                }
                
            }
        }

        if (ChessClansKeeper.instanse.DIC_DOMAINS.ContainsKey(coors))
        {
            BuildingDefinition bDefinition = ChessClansKeeper.instanse.DIC_DOMAINS[coors];
            int typeNumb = bDefinition.buildingIndex;
            sectorClanNameText.text = ConstantRepository.GetTextConstantMap(32) + ChessClansKeeper.instanse.DIC_CLANS[bDefinition.clanIndex].clanName;


            // A buildingIndex outside 0 to 2 leaves the name, description and image from the
            // previous panel.
            switch (typeNumb)
            {
                case 0:
                    buildingNameText.text = ConstantRepository.GetTextConstantMap(0) + bDefinition.Name;
                    description.text = ConstantRepository.GetTextConstantMap(4);
                    image.sprite = buildingIcons[numb];
                    break;
                case 1:
                    buildingNameText.text = ConstantRepository.GetTextConstantMap(1)+ bDefinition.Name;
                    description.text = ConstantRepository.GetTextConstantMap(5);
                    image.sprite = buildingIcons[1 + numb];
                    break;
                case 2:
                    buildingNameText.text = ConstantRepository.GetTextConstantMap(2) + bDefinition.Name;
                    description.text = ConstantRepository.GetTextConstantMap(6);
                    image.sprite = buildingIcons[2 + numb];
                    break;
            }
        }

        else
        {
            sectorClanNameText.text = "";
            buildingNameText.text = ConstantRepository.GetTextConstantMap(3);
            description.text = ConstantRepository.GetTextConstantMap(7);
            // Cells without a domain share the seventh icon whatever their owner.
            image.sprite = buildingIcons[6];

        }
    }

    /// <summary>
    /// Returns true as soon as any selected mode is modePsycho.
    /// </summary>
    private bool PsyhoExist()
    {
        if (SturmModificator.SELECTED_MODE.Count > 0)
        {
            for (int i = 0; i < SturmModificator.SELECTED_MODE.Count; i++)
            {
                if (SturmModificator.SELECTED_MODE[i] == WeaponType.modePsycho) { return true; }
            }
        }
        return false;
    }
    /// <summary>
    /// Checks the four diagonal cells of an offset grid, not the same row: odd rows look at columns
    /// x and x+1 in rows y-1 and y+1, even rows at x-1 and x. For y = 3, x = 5 it checks rows 2 and
    /// 4 at columns 5 and 6.
    /// </summary>
    private bool CheckNeighbors(Vector2Int coors)
    {
        int x = coors.x;
        int y = coors.y;
        if (y % 2 != 0)
        {
            if (Store.instanse.owner[y + 1, x] == 0) { return true; }
            if (Store.instanse.owner[y - 1, x + 1] == 0) { return true; }
            if (Store.instanse.owner[y - 1, x] == 0) { return true; }
            if (Store.instanse.owner[y + 1, x + 1] == 0) { return true; }

        }
        else
        {
            if (Store.instanse.owner[y - 1, x] == 0) { return true; }
            if (Store.instanse.owner[y + 1, x - 1] == 0) { return true; }
            if (Store.instanse.owner[y - 1, x - 1] == 0) { return true; }
            if (Store.instanse.owner[y + 1, x] == 0) { return true; }
        }
        
        return false;
    }

    /// <summary>
    /// Hides both buttons and clears the counter because ConstructPanel only ever turns them on.
    /// </summary>
    public void ClosePanel()
    {
        if (ButtonsBlocked){ return; }
        AudioRepository.PlaySound("ButtonClick");
        PanelActive = false;
        useButton.SetActive(false);
        capButton.SetActive(false);
        counterText.text = "";
        panel.SetActive(false);
    }

    string tempPhrase = "";

    

    /// <summary>
    /// turnsLeft is reset to 3 before the bonus is applied, so the domain goes on cooldown even
    /// when a bad-luck charge cancels the effect.
    /// </summary>
    public void UseBonus ()
    {
        if (ButtonsBlocked) { return; }
        int buildNumb = ChessClansKeeper.instanse.DIC_DOMAINS[reserved].buildingIndex;
        ChessClansKeeper.instanse.DIC_DOMAINS[reserved].turnsLeft = 3;
        blockHighlight.HideIndicator();
        ClosePanel();
        AudioRepository.PlaySound("Use");
        
        switch (buildNumb)
        {
            case 0:
                // With a counter of 2, the use consumes one charge, leaves 1, shows the phrase and
                // returns without LesserHeroTryCap.
                int nn = Store.BAD_LUCK_ON_HUNT;
                if (nn > 0) { animatedTextSimple.DysplayPhrase(ConstantRepository.GetTextConstantMap(25),3f,AnStatus.departure); nn--; Store.BAD_LUCK_ON_HUNT = nn; 
                    badluckOnHuntText.text = ConstantRepository.GetTextConstantMap(23) + nn.ToString();
                    return;
                }
                fieldConstruct.LesserHeroTryCap();
                break;
            case 1:
                // The index is drawn over the whole array, so the weighting in possibleGloryPoints
                // applies.
                bonusIndex = Random.Range(0, possibleGloryPoints.Length);
                tmp = Store.AVAILABLE_GP;
                tmp += possibleGloryPoints[bonusIndex];
                Store.AVAILABLE_GP = tmp;
                tempPhrase = ConstantRepository.GetTextConstantMap(17) + possibleGloryPoints[bonusIndex].ToString() + ConstantRepository.GetTextConstantMap(27);
                CreateFloatingText(tempPhrase);
                break;
            case 2:
                bonusIndex = Random.Range(0, possiblePostulates.Length);
                tmp = Store.POSTULATES;
                tmp += possiblePostulates[bonusIndex];
                Store.POSTULATES = tmp;
                tempPhrase = ConstantRepository.GetTextConstantMap(18) + possiblePostulates[bonusIndex].ToString() + ConstantRepository.GetTextConstantMap(28);
                CreateFloatingText(tempPhrase);
                break;
        }
        
    }
    int bonusIndex;
    int targetLimit;
    /// <summary>
    /// The text travels from the reserved cell's screen position through the two transit points,
    /// using the TMP font for the current language.
    /// </summary>
    private void CreateFloatingText(string text)
    {
        GameObject clone = Instantiate(floatingTextPrefab);
        clone.transform.SetParent(canvas);
        clone.GetComponent<FloatingText>().Init(text, new Vector2[]
        {
            mainCam.WorldToScreenPoint(CalculatePostion(reserved)),
            transitPointsTransform[0].position,
            transitPointsTransform[1].position}, 
        utils, this, tmpFonts[languageNumber]);
    }
    /// <summary>
    /// Maps grid coordinates to world space: (4, 2) gives y = 2 × -0.25 + 5.25 = 4.75 and x = -8.5
    /// + 4 = -4.5, while the odd column (3, 2) gives x = -9 + 3 = -6.
    /// </summary>
    private Vector3 CalculatePostion(Vector2 pos)
    {
        float vertComp = pos.y * (-0.25f) + 5.25f;
        float horiComp;
        if (pos.x % 2 == 0) { horiComp = -8.5f + pos.x; }
        else { horiComp = -9f + pos.x; }
        return new Vector3(horiComp, vertComp, 0);
    }

    /// <summary>
    /// Copies the current Store values into the player block; nothing in this class calls it after
    /// Start.
    /// </summary>
    public void UpdatePlayerInfo()
    {
        postulateValueText.text = Store.POSTULATES.ToString() ?? "";
        unusedGloryValueText.text = Store.AVAILABLE_GP.ToString() ?? "";
        playerNameText.text = Store.PLAYER_NAME;

    }
    /// <summary>
    /// Maps height to enemy level; height 3 stores 2 in Store.ENEMY_LEVEL and shows 3.
    /// </summary>
    private readonly int[] danLevels = { 0, 1, 2, 2, 0, 0, 0, 0, 0, 1 };
    private int FixDanger(int nN)
    {
        Store.ENEMY_LEVEL = danLevels[nN];
        return danLevels[nN] + 1;
    }

    /// <summary>
    /// Called only through Invoke by name from ConstructPanel.
    /// </summary>
    private void UnblockButtons()
    {
        ButtonsBlocked = false;
    }
    protected void DelayedDysplay()
    {
        animatedTextSimple.DysplayPhrase(ConstantRepository.GetTextConstantMap(22), 1f, AnStatus.inPoint);
        
    }

    /// <summary>
    /// Reads languageNumber again and rewrites the fixed campaign labels on each call.
    /// </summary>
    public void SetCampaignProgress(int bH, int wH, int bW, int wW)
    {
        languageNumber = Store.LANGUAGE;
        blackHeightsText.text = bH.ToString() ?? "";
        whiteHeightsText.text = wH.ToString() ?? "";
        blackWastelandsText.text = bW.ToString() ?? "";
        whiteWastelandsText.text = wW.ToString() ?? "";
        campaignProgressText.text = ConstantRepository.GetTextConstantMap(31);
        heightsNameText.text = ConstantRepository.GetTextConstantMap(29);
        wastelandsNameText.text = ConstantRepository.GetTextConstantMap(30);
        whiteTitleText.text = ConstantRepository.GetTextConstantMap(8);
        blackTitleText.text = ConstantRepository.GetTextConstantMap(9);        
        // Heights and wastelands each add up to one half: wH = 11 and wW = 0 give 11 / 22 × 0.5 =
        // 0.25. Image.fillAmount is clamped to 0..1, while Store keeps the raw value.
        float k = wH / 22f * 0.5f + wW / 508.5f * 0.5f;
        campaingProgressImage.fillAmount = k;
        Store.CAMPAIGN_PROGRESS = k;
        // Red banners follow black heights and blue banners follow white heights.
        ActivateBannerIndicator(redbanners, bH);
        ActivateBannerIndicator(blueBanners, wH);

    }

    /// <summary>
    /// Turns on one more banner at each threshold 1, 5, 8, 11, 14, 17 and 20; a count of 9 lights
    /// banners 0 to 2. Banners are never turned off here, so a falling count leaves them shown.
    /// </summary>
    private void ActivateBannerIndicator(GameObject[] bA, int controled)
    {
        if (controled > 19) { bA[6].SetActive(true);}
        if (controled > 16) { bA[5].SetActive(true); }
        if (controled > 13) { bA[4].SetActive(true); }
        if (controled > 10) { bA[3].SetActive(true); }
        if (controled > 7) { bA[2].SetActive(true); }
        if (controled > 4) { bA[1].SetActive(true); }
        if (controled > 0) { bA[0].SetActive(true); }

    }
}
