/*
 * Runs the advisor dialogue when this component starts. Start acts on Store.CURRENT_FOUNDATION: a
 * first meeting with an advisor not yet met comes first; otherwise a plot routine picks a temple,
 * modification, domain or clan topic, often at random, and hides storyPanel when no topic fits.
 * Each topic sets the advisor portrait, an optional reference card, and a conversation row copied
 * from ConstantRepository.AllConverations(). CharacterSpeaks steps through the phrases and, at the
 * end, sets the foundation to foundResting so the story is skipped next time. Several branches
 * also change Store state: TEMPLES, FIRST_MEETING, REVEALED_MODIFICATIONS and rewards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryTeller : MonoBehaviour
{
    [Header("Общее")]
    [Tooltip("Перечислите настройки для все министров")]
    [SerializeField] AssistantDefinition[] assistantDefinitions;
    [Tooltip("Перечислите соответсвующие спрайты")]
    [SerializeField] Sprite[] ministerSrites;
    [Tooltip("Перечислить спрайты соответсвующие индекс храма")]
    [SerializeField] Sprite[] templeSprites;
    [Tooltip("Перечислить спрайты соответсвующие Доменам кланов")]
    [SerializeField] Sprite[] domainSpriites;
    [Tooltip("Указать ссылку на панель истории перекрывающей все остальное")]
    [SerializeField] GameObject storyPanel;
    [SerializeField] GloryReflector gloryReflector;
    [Header("Блок связанный с конкретным советником")]
    [Tooltip("Указать ссылку на картинку Министра")]
    [SerializeField] Image assistantPhotoImage;
    [Tooltip("Ссылка на картинку флага")]
    [SerializeField] Image bannerImage;
    [Tooltip("Ссылка на картинку герба на флаге")]
    [SerializeField] Image assistantHeraldicImage;
    [Tooltip("Ссылка на фоновую картинку герба")]
    [SerializeField] Image assistantHeraldicBackgroundImage;
    [Tooltip("Ссылка на имя советника")]
    [SerializeField] Text assistantNameText;
    [Header("Блок связанный с Правителем выбранным игроком")]
    [Tooltip("Указать ссылку на картинку с изображением Правителя")]
    [SerializeField] Image rullerPhotoImage;
    [Tooltip("Ссылка на картинку герба, которая будет динамически меняться по ходу кампании")]
    [SerializeField] Image rullerHeraldicBeastImage;
    [Tooltip("Ссылка на имя Правителя")]
    [SerializeField] Text rullerNameText;
    [Header("Блок ведением диалого ОСНОВА")]
    [Tooltip("Указать ссылку на картинку с изображением Правителя")]
    [SerializeField] Text rullerSpeechText;
    [Tooltip("Ссылка на картинку герба, которая будет динамически меняться по ходу кампании")]
    [SerializeField] Text assistantSpeech;
    [Tooltip("Ссылка на объект кнопки Далее")]
    [SerializeField] GameObject nextButtonGo;
    [Tooltip("Ссылка на объект кнопки Вернуться")]
    [SerializeField] GameObject resumeButtonGo;
    /// <summary>
    /// Looked up in Start on the button objects or their children.
    /// </summary>
    Text resumeButtonText;
    Text nextButtonText;
    [Header("Блок ведением диалого ОСНОВА")]
    [Tooltip("Указать ссылку на блок дополнительной информации включается не всегда.")]
    [SerializeField] GameObject refrenceBlockGo;
    [Tooltip("Указать ссылку на имя дополнительного описание. Нижний блок.")]
    [SerializeField] Text referenceNameText;
    [Tooltip("Указать ссылку на дополнительное описание. Нижний блок.")]
    [SerializeField] Text referenceText;
    [Tooltip("Указать ссылку картинку под Баннер")]
    [SerializeField] Image basicImage;
    [Tooltip("Указать ссылку картинку с фоном")]
    [SerializeField] Image backgroundImage;
    [Tooltip("Указать ссылку картинку с рамкой")]
    [SerializeField] Image frameImage;
    [Tooltip("Указать ссылку картинку герба или постройки")]
    [SerializeField] Image heraldicImage;
    /// <summary>
    /// Copy of one conversation row. Even positions hold the advisor's lines, odd positions the
    /// ruler's, and an empty entry ends the dialogue.
    /// </summary>
    string[] currentConversation;
    /// <summary>
    /// PrepareConversation sets this to -1, so the first CharacterSpeaks shows entry 0.
    /// </summary>
    int phraseIndex;
    /// <summary>
    /// Filled by ChessClansKeeper.SelectHordeContollerDomains through out parameters; every routine
    /// that reads these lists calls it first.
    /// </summary>
    List<Vector2Int> occupiedCastles;
    List<Vector2Int> occupiedObelisks;
    List<Vector2Int> occupiedAcademies;
    /// <summary>
    /// Assigned only in Start after a lost retreat, so it stays null otherwise and the maxed-temple
    /// branch calls it only in that case.
    /// </summary>
    CitadelController citadelController;
    /// <summary>
    /// Maps a temple number to its first conversation index. ConstructionOrImprovement uses that
    /// index and the next three; for example, temple 7 uses 18 to 21.
    /// </summary>
    Dictionary<int, int> DIC_TEMPLE_CONV = new Dictionary<int, int> {
        { 1, 14 },
        { 7, 18 },
        { 3, 22 },
        { 0, 26 },
        { 12, 30 },
        { 2, 43 },
        { 9, 46 },
        { 5, 50 }
    };

    /// <summary>
    /// Button captions are set on every start. The story runs only outside sabotage and when the
    /// foundation is not foundResting, the value CharacterSpeaks writes once a dialogue ends.
    /// </summary>
    void Start()
    {
        resumeButtonText = resumeButtonGo.GetComponentInChildren<Text>();
        nextButtonText = nextButtonGo.GetComponentInChildren<Text>();
        resumeButtonText.text = ConstantRepository.GetTextConstantCitadel(17);
        nextButtonText.text = ConstantRepository.GetTextConstantCitadel(16);
        if (!Store.SABOTAGE && Store.CURRENT_FOUNDATION != Foundation.foundResting)
        {
            // After a lost retreat, the CitadelController on this same object is flagged to summon
            // the hero before any conversation is chosen.
            if (Store.CURRENT_FOUNDATION == Foundation.foundRetreatDefeat)
            {
                citadelController = GetComponent<CitadelController>();
                citadelController.SUMMON_HERO = true;
            }
            VisualizeRuller();
            // The panel is shown before a topic is chosen; branches that find no topic turn it off
            // again.
            storyPanel.SetActive(true);
            ChooseAssistant();
        }
    }

    /// <summary>
    /// Shows the player's avatar with its rotation and the title plus name. The heraldic beast
    /// fills to Store.CAMPAIGN_PROGRESS, which Unity clamps to 0..1.
    /// </summary>
    void VisualizeRuller()
    {
        rullerPhotoImage.sprite = Store.AVATAR_SPRITES[Store.AVATAR_INDEX];
        rullerNameText.text = ConstantRepository.GetRullerTitle() + " " + Store.PLAYER_NAME;
        rullerPhotoImage.GetComponent<RectTransform>().rotation = Quaternion.Euler(ConstantRepository.GetRullerSpriteRotation(Store.AVATAR_INDEX));
        rullerHeraldicBeastImage.fillAmount = Store.CAMPAIGN_PROGRESS;
    }

    /// <summary>
    /// Collects every advisor index whose FIRST_MEETING flag is false.
    /// </summary>
    void ChooseAssistant()
    {
        List<int> firstMeetings = new List<int>();
        for (int i = 0; i < Store.FIRST_MEETING.Length; i++)
        {
            if (!Store.FIRST_MEETING[i])
            {
                firstMeetings.Add(i);
            }
        }
        // Any advisor not yet met takes priority over plot conversations.
        if (firstMeetings.Count > 0)
        {
            StartFirstMeeting(firstMeetings);
        }
        else
        {
            PlotConversations();
        }
    }

    /// <summary>
    /// Chooses a topic by the reason the citadel was entered.
    /// </summary>
    void PlotConversations()
    {
        Debug.Log("Ищю проблему. Основание для разговора " + Store.CURRENT_FOUNDATION);
        switch (Store.CURRENT_FOUNDATION)
        {
            // Temples 6, 8 and 4 in this switch are passed directly with conversation indices 11,
            // 8 and 5, not looked up in DIC_TEMPLE_CONV.
            case Foundation.foundSabotageDefeat:
                // Float Random.Range includes both ends; this gives an even split between building
                // talk and the architect routine.
                if (Random.Range(0f, 1f) < 0.5f)
                {
                    ConstructionOrImprovement(6, 11, 2, false);
                }
                else
                {
                    OrdinaryArchitector();
                }
                break;
            case Foundation.foundSabotageVictory:
                if (Random.Range(0f, 1f) < 0.5f)
                {
                    ConstructionOrImprovement(8, 8, 2, false);
                }
                else
                {
                    OrdinaryArchitector();
                }
                break;
            case Foundation.foundSturmDefeat:
                SturmDefeatCircumstances();
                break;
            case Foundation.foundSturmVictory:
                SturmWinCircumstances();
                break;
            // A lost retreat always leads to temple 4 talk with advisor 2 for the upgrade state.
            case Foundation.foundRetreatDefeat:
                ConstructionOrImprovement(4, 5, 2, false);
                break;
            // Other foundations start no conversation here.
            default:
                return;
        }
    }

    /// <summary>
    /// Every third win count goes to new mechanics: CAMPAIGN_WINS of 3 or 6 leads to
    /// AddNewMechanics, while 4 or 5 gives an ordinary talk. A count of 0 also passes the test.
    /// </summary>
    void SturmWinCircumstances()
    {
        if (Store.CAMPAIGN_WINS % 3 == 0)
        {
            AddNewMechanics();
        }
        else
        {
            UsualOrdinaryConversations();
        }
    }

    void AddNewMechanics()
    {
        // Modification 0 comes first on this path; SelectUnexploredSituation never offers it.
        if (!Store.REVEALED_MODIFICATIONS[0])
        {
            SpeakAboutNewSituation(0);
            return;
        }
        // About a third of the time, temple 12 is offered while its state is negative. In every
        // other case an unrevealed modification is sought.
        if (Random.Range(0f, 1f) < 0.33f)
        {
            if (Store.TEMPLES[12] < 0)
            {
                ConstructionOrImprovement(12, DIC_TEMPLE_CONV[12], 2, false);
            }
            else
            {
                SelectUnexploredSituation();
            }
        }
        else
        {
            SelectUnexploredSituation();
        }
    }

    /// <summary>
    /// Each remaining candidate has an equal chance. With no candidate left, an ordinary talk is
    /// held instead.
    /// </summary>
    void SelectUnexploredSituation()
    {
        List<int> ableNumbers = new List<int>();
        // Modifications 1 to 7 and 9 are candidates whenever unrevealed.
        for (int i = 1; i < 8; i++)
        {
            if (!Store.REVEALED_MODIFICATIONS[i])
            {
                ableNumbers.Add(i);
            }
        }
        if (!Store.REVEALED_MODIFICATIONS[9])
        {
            ableNumbers.Add(9);
        }
        // Modification 8 is offered only while occupiedCastles has fewer than 7 entries.
        if (!Store.REVEALED_MODIFICATIONS[8])
        {
            ChessClansKeeper.SelectHordeContollerDomains(out occupiedCastles, out occupiedObelisks, out occupiedAcademies);
            if (occupiedCastles.Count < 7)
            {
                ableNumbers.Add(8);
            }
        }

        if (ableNumbers.Count > 0)
        {
            int randomIndex = Random.Range(0, ableNumbers.Count);
            SpeakAboutNewSituation(ableNumbers[randomIndex]);
        }
        else
        {
            UsualOrdinaryConversations();
        }
    }

    /// <summary>
    /// Advisor 1 presents every new modification.
    /// </summary>
    void SpeakAboutNewSituation(int n) // разговор про новые
    {
        // Revealed before the talk, so later selections exclude it.
        Store.REVEALED_MODIFICATIONS[n] = true;
        Store.UnblockNewSituation(n);
        VisualizeAssistnat(1);
        // Indexed by modification number: 0 to 8 map to 34 to 42, and 9 maps to 59. For example, n
        // = 3 gives 37. The order must match the WeaponType array in VisualizeSituation.
        int[] DIC_MODE_CONV = {
            34, 35, 36, 37, 38, 39, 40, 41, 42, 59
        };
        PrepareConversation(DIC_MODE_CONV[n]);
        VisualizeSituation(n);
    }

    /// <summary>
    /// Integer Random.Range excludes the upper bound, so each of the five routines has a
    /// one-in-five chance.
    /// </summary>
    void UsualOrdinaryConversations()
    {
        switch (Random.Range(0, 5))
        {
            case 0:
                OrdinaryArchitector();
                break;
            case 1:
                OrdinaryGeneral();
                break;
            case 2:
                OrdinaryCommendant();
                break;
            case 3:
                OrdinaryMerchant();
                break;
            case 4:
                OrdinaryFreeda();
                break;
        }
    }

    /// <summary>
    /// Architect topics. Candidates are temple 9 while at state -2 or -1 with fewer than 7 occupied
    /// castles, and temple 2 while at -2 or -1.
    /// </summary>
    void OrdinaryArchitector()
    {
        ChessClansKeeper.SelectHordeContollerDomains(out occupiedCastles, out occupiedObelisks, out occupiedAcademies);
        List<int> availableTemples = new List<int>();
        if (Store.TEMPLES[9] == -2 || Store.TEMPLES[9] == -1)
        {
            if (occupiedCastles.Count < 7)
            {
                availableTemples.Add(9);
            }
        }
        if (Store.TEMPLES[2] == -2 || Store.TEMPLES[2] == -1)
        {
            availableTemples.Add(2);
        }
        // Even with candidates, a roll of 0.5 or less falls through to the academy or modification
        // talk.
        if (availableTemples.Count > 0 && Random.Range(0f, 1f) > 0.5f)
        {
            SelectBuilding(availableTemples, false);
        }
        else
        {
            // Yields 0 or 1. Case 0 is the academy talk (49), which needs an occupied academy;
            // case 1 is the modification 6 talk (50), which needs that modification revealed. If
            // the need is unmet, the panel is hidden.
            if (Random.Range(0, 2) == 0)
            {
                if (occupiedAcademies.Count > 0)
                {
                    VisualizeAssistnat(0);
                    VisualizeDomain(2);
                    PrepareConversation(49);
                }
                else
                {
                    storyPanel.SetActive(false);
                }
            }
            else
            {
                if (Store.REVEALED_MODIFICATIONS[6])
                {
                    VisualizeSituation(6);
                    PrepareConversation(50);
                    VisualizeAssistnat(0);
                }
                else
                {
                    Debug.Log("Не будет разговора.");
                    storyPanel.SetActive(false);
                }
            }

        }
    }

    /// <summary>
    /// Candidates are temples 0, 1, 3, 7 and 12 at states 0 to 4.
    /// </summary>
    void OrdinaryGeneral()
    {
        List<int> availableTemples = new List<int>();
        if (Store.TEMPLES[0] > -1 && Store.TEMPLES[0] < 5)
        {
            availableTemples.Add(0);
        }
        if (Store.TEMPLES[1] > -1 && Store.TEMPLES[1] < 5)
        {
            availableTemples.Add(1);
        }

        if (Store.TEMPLES[3] > -1 && Store.TEMPLES[3] < 5)
        {
            availableTemples.Add(3);
        }
        if (Store.TEMPLES[7] > -1 && Store.TEMPLES[7] < 5)
        {
            availableTemples.Add(7);
        }
        if (Store.TEMPLES[12] > -1 && Store.TEMPLES[12] < 5)
        {
            availableTemples.Add(12);
        }
        // Only about 30% of the time (a roll above 0.7) is a temple chosen. With general set to
        // true, advisor 1 speaks and conversation base+3 is used.
        if (availableTemples.Count > 0 && Random.Range(0f, 1f) > 0.7f)
        {
            SelectBuilding(availableTemples, true);
        }
        else
        {
            // Fallback is the modification 1 talk (51) if it is revealed; otherwise there is no
            // conversation.
            if (Store.REVEALED_MODIFICATIONS[1])
            {
                VisualizeAssistnat(1);
                VisualizeSituation(1);
                PrepareConversation(51);
                return;
            }
            storyPanel.SetActive(false);
        }

    }

    /// <summary>
    /// Temples 2 and 5 at states 0 to 4 are always picked when present. General false gives advisor
    /// 2 and base+2; for example, temple 2 at state 3 gives 43+2 = 45.
    /// </summary>
    void OrdinaryCommendant()
    {
        List<int> availableTemples = new List<int>();
        if (Store.TEMPLES[2] > -1 && Store.TEMPLES[2] < 5)
        {
            availableTemples.Add(2);
        }
        if (Store.TEMPLES[5] > -1 && Store.TEMPLES[5] < 5)
        {
            availableTemples.Add(5);
        }
        if (availableTemples.Count > 0)
        {
            SelectBuilding(availableTemples, false);
        }
        else
        {
            storyPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Advisor 3 is shown before any check, so the portrait is also set for the plain fallback talk
    /// 55.
    /// </summary>
    void OrdinaryMerchant()
    {
        ChessClansKeeper.SelectHordeContollerDomains(out occupiedCastles, out occupiedObelisks, out occupiedAcademies);
        VisualizeAssistnat(3);
        // About a third of the time, given at least one occupied obelisk, the obelisk domain talk
        // (53) is used.
        if (occupiedObelisks.Count > 0 && Random.Range(0f, 1f) < 0.33f)
        {
            VisualizeDomain(1);
            PrepareConversation(53);
        }
        else
        {
            // Otherwise, about half the time and if the clan query returns any clan, a random clan
            // is shown with talk 54. The rest gets talk 55.
            List<int> occupiedBatany = ChessClansKeeper.SelectHordeControllerClans();
            if (occupiedBatany.Count > 0 && Random.Range(0f, 1f) > 0.5f)
            {
                int randomIndex = Random.Range(0, occupiedBatany.Count);
                PrepareConversation(54);
                VisualizeClan(occupiedBatany[randomIndex]);
            }
            else
            {
                PrepareConversation(55);
            }
        }
    }

    /// <summary>
    /// Advisor 4 is shown first. One of four topics is then drawn evenly; if its condition fails,
    /// the panel is hidden and no new draw is made.
    /// </summary>
    void OrdinaryFreeda()
    {
        VisualizeAssistnat(4);
        int randomIndex = Random.Range(0, 4);
        ChessClansKeeper.SelectHordeContollerDomains(out occupiedCastles, out occupiedObelisks, out occupiedAcademies);
        switch (randomIndex)
        {
            case 0:
                if (occupiedCastles.Count > 0)
                {
                    VisualizeDomain(0);
                    PrepareConversation(56);
                }
                else
                {
                    storyPanel.SetActive(false);
                }
                break;
            case 1:
                // The chapters talk (57, temple picture 10) needs fewer than 7 occupied castles
                // and at least one OPENED_CHAPTERS entry equal to 1; the count matters only for
                // being above zero.
                if (occupiedCastles.Count < 7)
                {
                    int i = 0;
                    for (int j = 0; j < Store.OPENED_CHAPTERS.Length; j++)
                    {
                        if (Store.OPENED_CHAPTERS[j] == 1)
                        {
                            i++;
                        }
                    }

                    if (i > 0)
                    {
                        VisualizeTemple(10);
                        PrepareConversation(57);
                    }
                    else
                    {
                        storyPanel.SetActive(false);
                    }

                }
                else
                {
                    Debug.Log("Захваченный замков " + occupiedCastles.Count + " Разговоров о фресках не будет");
                    storyPanel.SetActive(false);
                }

                break;
            case 2:
                // The modification 8 talk (58) is used only once that modification is revealed.
                if (Store.REVEALED_MODIFICATIONS[8])
                {
                    VisualizeSituation(8);
                    PrepareConversation(58);
                }
                else
                {
                    storyPanel.SetActive(false);
                }

                break;
            case 3:
                // Temple 9 at states 0 to 4 gets talk 48 with its card.
                if (Store.TEMPLES[9] > -1 && Store.TEMPLES[9] < 5)
                {
                    VisualizeTemple(9);
                    PrepareConversation(48);
                }
                else
                {
                    storyPanel.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// After a lost assault, the first list takes temples 1, 7, 3 and 0 that are at state -2 or -1.
    /// </summary>
    void SturmDefeatCircumstances()
    {
        List<int> availableTemples = new List<int>();
        if (Store.TEMPLES[1] == -2 || Store.TEMPLES[1] == -1)
        {
            availableTemples.Add(1);
        }
        if (Store.TEMPLES[7] == -2 || Store.TEMPLES[7] == -1)
        {
            availableTemples.Add(7);
        }
        if (Store.TEMPLES[3] == -2 || Store.TEMPLES[3] == -1)
        {
            availableTemples.Add(3);
        }
        if (Store.TEMPLES[0] == -2 || Store.TEMPLES[0] == -1)
        {
            availableTemples.Add(0);
        }
        // With no such temple, a second list is built; if it also ends up empty, the panel is
        // hidden.
        if (availableTemples.Count > 0)
        {
            SelectBuilding(availableTemples, false);
        }
        else
        {
            // None of the four is at -2 or -1 here, so they enter only with the other states below
            // 5. Temple 12 can still enter at -2 or -1, which ConstructionOrImprovement also
            // handles.
            if (Store.TEMPLES[1] < 5)
            {
                availableTemples.Add(1);
            }
            if (Store.TEMPLES[7] < 5)
            {
                availableTemples.Add(7);
            }
            if (Store.TEMPLES[3] < 5)
            {
                availableTemples.Add(3);
            }
            if (Store.TEMPLES[0] < 5)
            {
                availableTemples.Add(0);
            }
            if (Store.TEMPLES[12] < 5)
            {
                availableTemples.Add(12);
            }

            if (availableTemples.Count > 0)
            {
                SelectBuilding(availableTemples, false);
            }
            else
            {
                storyPanel.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Picks one list entry at random. Each entry must be a DIC_TEMPLE_CONV key, and every caller
    /// adds only keys.
    /// </summary>
    void SelectBuilding(List<int> ruinsInexes, bool general)
    {
        int randomIndex = Random.Range(0, ruinsInexes.Count);
        int templeIndex = ruinsInexes[randomIndex];
        int basicConvIndex = DIC_TEMPLE_CONV[templeIndex];
        // General selects advisor 1 for the upgrade talk; otherwise advisor 2 speaks.
        if (!general)
        {
            ConstructionOrImprovement(templeIndex, basicConvIndex, 2, general);
        }
        else
        {
            ConstructionOrImprovement(templeIndex, basicConvIndex, 1, general);
        }
    }

    /// <summary>
    /// Conversation state machine for a temple. Example for temple 1 (base 14): state -2 shows talk
    /// 14 and becomes -1; the next visit shows 15; at state 2 it shows 16, or 17 when general.
    /// States of 5 and above, or below -2, lead to the final branch.
    /// </summary>
    void ConstructionOrImprovement(int templeIndex, int basicConvIndex, int advisorIndex, bool general)
    {
        // Advisor 0 speaks in both early states, whatever advisorIndex is.
        if (Store.TEMPLES[templeIndex] == -2)
        {
            // Written before the talk, so the next visit continues with base+1.
            Store.TEMPLES[templeIndex] = -1;
            VisualizeAssistnat(0);
            PrepareConversation(basicConvIndex);
        }
        else
        {
            if (Store.TEMPLES[templeIndex] == -1)
            {
                VisualizeAssistnat(0);
                PrepareConversation(basicConvIndex + 1);
            }
            else
            {
                // States 0 to 4 use the given advisor and show the temple card after the talk is
                // prepared.
                if (Store.TEMPLES[templeIndex] > -1 && Store.TEMPLES[templeIndex] < 5)
                {
                    VisualizeAssistnat(advisorIndex);
                    if (!general)
                    {
                        PrepareConversation(basicConvIndex + 2);
                    }
                    else
                    {
                        PrepareConversation(basicConvIndex + 3);
                    }
                    VisualizeTemple(templeIndex);
                }
                else
                {
                    // Nothing is shown here, so a maxed temple hides the panel without a new
                    // conversation; after a lost retreat the hero is still summoned, as Resume does.
                    Debug.Log("Постройка " + templeIndex + " улучшена максимально, аудиенции не будет");
                    storyPanel.SetActive(false);
                    if (citadelController != null)
                    {
                        citadelController.EndConversationAndMaybeSummonHero();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills the reference card for temple n and shows the background, frame and picture.
    /// </summary>
    void VisualizeTemple(int n)
    {
        refrenceBlockGo.SetActive(true);
        referenceNameText.text = ConstantRepository.GetLongTempleName(n);
        referenceText.text = ConstantRepository.GetTempleDescription(n);

        backgroundImage.gameObject.SetActive(true);
        frameImage.gameObject.SetActive(true);
        basicImage.gameObject.SetActive(true);
        basicImage.sprite = templeSprites[n];
    }

    /// <summary>
    /// Shows the card for modification n from its definition in Store.instanse.DICT_DEFS. Unlike
    /// the temple and domain cards, it does not turn on the background image.
    /// </summary>
    void VisualizeSituation(int n)
    {
        // Position n matches the REVEALED_MODIFICATIONS index, 0 to 9.
        WeaponType[] modificationIndex = {WeaponType.modeEntrapment, WeaponType.modeSpellbound, WeaponType.modePsycho,
            WeaponType.modeWarlock, WeaponType.modeAcid, WeaponType.modeSpecial, WeaponType.modeCaches,
            WeaponType.modeObstacles, WeaponType.modeHostages, WeaponType.modePillars};
        refrenceBlockGo.SetActive(true);
        referenceNameText.text = Store.instanse.DICT_DEFS[modificationIndex[n]].hisName;
        referenceText.text = Store.instanse.DICT_DEFS[modificationIndex[n]].hintShort;

        basicImage.gameObject.SetActive(true);
        // The icon is chosen through the definition's spriteIndex into Store.instanse.IconSprites.
        basicImage.sprite = Store.instanse.IconSprites[Store.instanse.DICT_DEFS[modificationIndex[n]].spriteIndex];
        frameImage.gameObject.SetActive(true);
    }

    /// <summary>
    /// Domain n reads its name from map text n and its description from text n+4; for example,
    /// academies (2) use texts 2 and 6.
    /// </summary>
    void VisualizeDomain(int n)
    {
        refrenceBlockGo.SetActive(true);
        referenceNameText.text = ConstantRepository.GetTextConstantMap(n);
        referenceText.text = ConstantRepository.GetTextConstantMap(n + 4);

        backgroundImage.gameObject.SetActive(true);
        frameImage.gameObject.SetActive(true);
        basicImage.gameObject.SetActive(true);
        basicImage.sprite = domainSpriites[n];
    }

    /// <summary>
    /// Shows clan n with its banner and heraldic beast.
    /// </summary>
    void VisualizeClan(int n)
    {
        ClanDefinition clanDefinition = ChessClansKeeper.instanse.DIC_CLANS[n];
        BuildingDefinition buildingDefinition = ChessClansKeeper.instanse.DIC_DOMAINS[clanDefinition.domenCoors];
        refrenceBlockGo.SetActive(true);
        referenceNameText.text = ConstantRepository.GetTextConstantShop(9) + clanDefinition.clanName;
        // After a blank line comes the domain label, built as in ClanBannerButton from text 7 and
        // a label picked by buildingIndex.
        referenceText.text = clanDefinition.clanDescription + "\n\n" + ConstantRepository.GetTextConstantClanBanner(7) +
            ConstantRepository.GetTextConstantClanBanner(buildingDefinition.buildingIndex) + buildingDefinition.Name;
        basicImage.gameObject.SetActive(true);
        basicImage.sprite = ChessClansKeeper.GetClanBanner(n);
        heraldicImage.gameObject.SetActive(true);
        heraldicImage.sprite = ChessClansKeeper.GetHeraldikBeast(n);
    }

    /// <summary>
    /// Draws one advisor not yet met; every such advisor is equally likely.
    /// </summary>
    void StartFirstMeeting(List<int> unfamiliar)
    {
        int randomIndex = Random.Range(0, unfamiliar.Count);
        VisualizeAssistnat(unfamiliar[randomIndex]);
        // Marked as met before the talk, so each first meeting happens once.
        Store.FIRST_MEETING[unfamiliar[randomIndex]] = true;
        // First meetings use the conversation whose index equals the advisor index.
        PrepareConversation(unfamiliar[randomIndex]);
        Reward(unfamiliar[randomIndex]);
    }

    /// <summary>
    /// First-meeting rewards: advisor 0 adds 200 to POSTULATES and advisor 3 adds 5000 to
    /// AVAILABLE_GP, each followed by a gloryReflector refresh. Other advisors give nothing.
    /// </summary>
    void Reward(int assiatantIndex)
    {
        switch (assiatantIndex)
        {
            case 0:
                Store.POSTULATES += 200;
                gloryReflector.UpdatePlayerInfo();
                break;
            case 3:
                Store.AVAILABLE_GP += 5000;
                gloryReflector.UpdatePlayerInfo();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Copies row conversationIndex of the two-dimensional table, sized by its second dimension,
    /// then shows the first phrase.
    /// </summary>
    void PrepareConversation(int conversationIndex)
    {
        currentConversation = new string[ConstantRepository.AllConverations().GetLength(1)];
        for (int i = 0; i < currentConversation.Length; i++)
        {
            currentConversation[i] = ConstantRepository.AllConverations()[conversationIndex, i];
        }
        // Set to -1 so the increment in CharacterSpeaks lands on 0.
        phraseIndex = -1;
        CharacterSpeaks();
    }

    /// <summary>
    /// Advances one phrase per call. Entries 0, 2, 4 go to the advisor and 1, 3 to the ruler, with
    /// "..." on the silent side.
    /// </summary>
    public void CharacterSpeaks()
    {
        phraseIndex++;
        if (phraseIndex % 2 == 0)
        {
            assistantSpeech.text = currentConversation[phraseIndex];
            rullerSpeechText.text = "...";
        }
        else
        {
            assistantSpeech.text = "...";
            rullerSpeechText.text = currentConversation[phraseIndex];
        }

        // The dialogue ends when the entry after the current one is empty, so each row must hold
        // an empty entry after its last phrase.
        if (currentConversation[phraseIndex + 1] == "")
        {
            nextButtonGo.SetActive(false);
            resumeButtonGo.SetActive(true);
            // Once reset to foundResting, Start skips the story the next time this component
            // starts.
            Store.CURRENT_FOUNDATION = Foundation.foundResting;
        }
        else
        {
            nextButtonGo.SetActive(true);
        }
    }

    /// <summary>
    /// Shows advisor n: portrait sprite and rotation, and a name from ConstantRepository. The
    /// banner and both heraldic images come from the advisor's native clan.
    /// </summary>
    void VisualizeAssistnat(int n)
    {
        assistantPhotoImage.sprite = ministerSrites[n];
        assistantNameText.text = ConstantRepository.GetAssistantName(n);
        bannerImage.sprite = ChessClansKeeper.GetClanBanner(assistantDefinitions[n].nativeClanIndex);
        assistantHeraldicImage.sprite = ChessClansKeeper.GetHeraldikBeast(assistantDefinitions[n].nativeClanIndex);
        assistantHeraldicBackgroundImage.sprite = ChessClansKeeper.GetHeraldikBeast(assistantDefinitions[n].nativeClanIndex);
        assistantPhotoImage.GetComponent<RectTransform>().rotation = Quaternion.Euler(assistantDefinitions[n].spriteRotation);
    }
}
