/*
 * Runs the level's sequence of side goals and the end-of-level bookkeeping. DelayedStart gathers
 * sibling components, clears the counters and picks the first goal. Each goal subscribes a
 * counting listener and a checking listener to an Observer event; the checker refreshes the goal
 * text until the count reaches its target, then removes both listeners and calls Reduction.
 * Reduction pays the goal's glory award, then either schedules the next goal after one second or,
 * after the third campaign goal, ends the level. EndLevel applies rewards, store updates and the
 * random sabotage and hunt rolls once, guarded by coinsAdded.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static GameKeeper;

public class TargetsController : MonoBehaviour
{
    [SerializeField]
    private FlithTextSpamer flithTextSpamer;
    [SerializeField]
    protected GameObject endGameBlock;

    private TypesOfTarget targetType;
    /// <summary>
    /// Pool of goal types drawn at random on level 0; campaign levels read their goals from
    /// campaignRepository.lvlGoals instead.
    /// </summary>
    private TypesOfTarget[] tTs = {TypesOfTarget.lines,
                                    TypesOfTarget.health,
                                    TypesOfTarget.corruption,
                                    TypesOfTarget.killingByColumn,
                                    TypesOfTarget.useBonus,
                                    TypesOfTarget.killLikeChess,
                                    TypesOfTarget.killedWithBonus};
    private int awardSum;
    private int traversedLines = 0;
    /// <summary>
    /// These starting targets are replaced in DefineGoal (lines becomes 25, for example) before any
    /// progress is counted.
    /// </summary>
    private int targetLines = 50;
    private int replanishedHealth = 0;
    private int targetRepHealth = 10;
    /// <summary>
    /// The kill and bonus counters hold an entry for every figure or weapon reported, but only the
    /// entry for countedFigure or countedBonus decides a goal.
    /// </summary>
    private Dictionary<Figure, int> DIC_killedByPlayer = new Dictionary<Figure, int>();
    private Figure countedFigure;
    private Dictionary<Figure, int> DIC_killedByProjectile = new Dictionary<Figure, int>();
    private int killedByColumn;
    private int brickKilledTarget = 3;
    private Dictionary<WeaponType, int> DIC_bonusUsed = new Dictionary<WeaponType, int>();
    private WeaponType countedBonus;
    /// <summary>
    /// Row 0 holds the English names and row 1 the Russian ones; the leading and trailing spaces
    /// let each name be spliced straight into goal text.
    /// </summary>
    private string[,] possibleShortNames = {{" Bishops ", " Knights ", " Rooks ", " Kings ", " Qweens ", " Pawns ", " Barricades "},
        {" Офицеров ", " Рыцарей ", " Ладей ", " Королей ", " Королев ", " Пешек ", " Баррикад "}};
    private string shortName;
    private int clearedCorruption;
    private int corruptionTarget;
    protected int languageIndex;
    protected int gloryPoints;
    protected int postulatePoints;

    protected GameManager gameManager;
    protected SimpleSpawner simpleSpawner;
    protected ParticleController particleController;
    private EnemyRepository enemyRepository;
    private CampaignRepository campaignRepository;
    protected Reflector reflector;
    protected ImplicationsForAnimation implicationsForAnimation;

    private Dictionary<Figure, string> DIC_FNAMES;

    /// <summary>
    /// Glory paid for a use-bonus goal, looked up by the bonus drawn; a bonus missing from this
    /// table makes the lookup in DefineGoal throw.
    /// </summary>
    private Dictionary<WeaponType, int> DIC_Bonus_Awards = new Dictionary<WeaponType, int>
    {
        {WeaponType.starfall, 150 },
        {WeaponType.curse, 100 },
        {WeaponType.jericho, 125 },
        {WeaponType.grenade, 75 },
        {WeaponType.rage, 75 },
        {WeaponType.respect, 75 },
        {WeaponType.rocket, 50 },
        {WeaponType.support, 125 },
        {WeaponType.threeRocket, 50},
        {WeaponType.vampirism, 50 },
        {WeaponType.lava, 100 },
        {WeaponType.giftOfFate, 25 },
        {WeaponType.purify, 50 },
        {WeaponType.shift, 75 },
        {WeaponType.teleport, 75 },
        {WeaponType.lightBall, 75 },
        {WeaponType.taunt, 50 },
        {WeaponType.transmute, 50 },
        {WeaponType.moses, 75 },
        {WeaponType.oHara, 75 },
        {WeaponType.rays,75 }
    };

    /// <summary>
    /// Glory paid for a kill-by-chess-rules goal, by figure; kill-with-bonus goals pay a flat 50
    /// instead.
    /// </summary>
    private Dictionary<Figure, int> DIC_Figure_Awards = new Dictionary<Figure, int> 
    {
        {Figure.Bishop, 50 },
        {Figure.Knight, 50 },
        {Figure.King, 50 },
        {Figure.Pawn, 25 },
        {Figure.Qween, 150 },
        {Figure.Rook, 50 },
        {Figure.Barricade, 50 }
    };

    /// <summary>
    /// Set by the first EndLevel call, so the rewards and store changes in EndLevel are applied
    /// only once per level.
    /// </summary>
    protected bool coinsAdded = false;
    private int goalIndex;
    protected int deadLine;
    /// <summary>
    /// Both tables are indexed by a temple level plus 2, so that level must lie between -2 and 5.
    /// At level 0, sabotage uses 0.45 and hunt uses 0.2; hunt has zero chance at levels -2 and -1.
    /// </summary>
    private readonly float[] sabotageProbabilities = { 0.5f, 0.5f, 0.45f, 0.4f, 0.35f, 0.3f, 0.2f, 0.1f };

    private readonly float[] huntProbabilities = { 0f, 0f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f };

    /// <summary>
    /// Text fragments by language row and column. Column 2 is the shared " out of " separator, and
    /// CreateString picks the other columns for each goal type.
    /// </summary>
    private readonly string[,] textConstants = new string[,]
    {
        { "Overcome ", " lines. Overcome ", " out of ", "Restore ", " points of Vitality. Restored ", "Clear ", " points of Corruption. Cleared ", "Destroy ", " figures with columns. Destroyed ", "Use a bonus like   ", " 3 times. Used ", " by chess rules. Destroyed ", "with bonuses. Destroyed "},
        { "Преодолейте ", " линий. Преодолено ", " из ", "Восстановите ", " единиц Жизненной силы. Восстановлено ", "Очистить ", " единиц Скверны. Очищено ", "Уничтожить ", " фигуры с помощью колонн. Уничтожено ", "Использовать бонус ", " 3 раза. Использовано ", " по правилам шахмат. Уничтожено ", "с помощью бонусов. Уничтожено " }
    };
    private List<WeaponType> avaiableBonuses = new List<WeaponType>();
    public List<WeaponType> AVAIABLE_BONUSES
    {
        set
        {
            avaiableBonuses = value;
        }
    }

    /// <summary>
    /// The setter only logs in this class; subclasses may override it.
    /// </summary>
    public virtual float DELAY
    {
        set 
        {
            Debug.Log("Не применяеется в режиме Штурм");
        }
    }
    public int GLORY_POINTS
    {
        get { return gloryPoints; }
    }
    public int POSTULATES
    {
        get { return postulatePoints; }
    }
    /// <summary>
    /// Must run before any goal logic, because it fetches the sibling components that DefineGoal,
    /// CreateString and Reduction use. Counters are cleared before DefineGoal, so the first goal
    /// text shows zero progress. On level 0 it also listens for traversed lines, so the level can
    /// end at the deadline.
    /// </summary>
    public virtual void DelayedStart()
    {
        gameManager = GetComponent<GameManager>();
        simpleSpawner = GetComponent<SimpleSpawner>();
        enemyRepository = GetComponent<EnemyRepository>();
        campaignRepository = GetComponent<CampaignRepository>();
        reflector = GetComponent<Reflector>();
        particleController = GetComponent<ParticleController>();
        implicationsForAnimation = GetComponent<ImplicationsForAnimation>();
        flithTextSpamer.DelayedStart(false, 10);
        languageIndex = GameKeeper.Store.LANGUAGE;
        reflector.DysplayGlory(gloryPoints);
        ClearAllCounters();
        
        DefineGoal();
        deadLine = GameKeeper.Store.DEADLINE;
        reflector.DysplayMisson(true, 0, 3);
        if (Store.CURRENT_LEVEL == 0) Observer.TraversedLine.AddListener(CheckCompleteMission);
    }
    public int GOAL_INDEX => goalIndex;
    public bool COINS_ADDED => coinsAdded;
    /// <summary>
    /// Rewards, animations and store updates run only on the first call; later calls only refresh
    /// the theme image. The summary block appears five seconds after the end-game camera move
    /// starts.
    /// </summary>
    public virtual void EndLevel(EndGameType status)
    {
        if (!coinsAdded)
        {
            SturmModificator.RefreshProvice();
            switch (status)
            {
                case EndGameType.tutorialDefeat:
                    reflector.DysplaySummury(EndGameType.tutorialDefeat, gloryPoints);
                    TutorialAddGlory();
                    implicationsForAnimation.Defeat();
                    break;
                case EndGameType.tutorialWin:
                    reflector.DysplaySummury(EndGameType.tutorialWin, gloryPoints);
                    TutorialAddGlory();
                    particleController.WinLevel();
                    implicationsForAnimation.HeroWin();
                    gameManager.GameEnded = true;
                    break;
                // A defeat resets the enemy level and stores the collected glory and postulates as
                // COLLECTED values, rather than adding them to the stored totals as
                // TutorialAddGlory does.
                case EndGameType.infinityDefeat:
                    GameKeeper.Store.ENEMY_LEVEL = 0;
                    GameKeeper.Store.COLLECTED_GLORY = gloryPoints;
                    GameKeeper.Store.COLLECTED_POSTULATES = postulatePoints;
                    implicationsForAnimation.Defeat();
                    reflector.DysplaySummury(EndGameType.infinityDefeat, gloryPoints);
                    Store.CURRENT_FOUNDATION = Foundation.foundSturmDefeat;
                    // The hunt is rolled only when UpdateBonusBuildings returns true.
                    if (ChessClansKeeper.instanse.UpdateBonusBuildings())
                    {
                        DefineHunt();
                    }
                    break;
                case EndGameType.infinityWin:
                    particleController.WinLevel();
                    implicationsForAnimation.HeroWin();
                    RewardForSpellbounds();
                    // Adds 2 postulates for each temple level from 2 upward: with TEMPLES[5] = 4
                    // the loop runs for i = 2, 3 and 4 and gives 6, and values below 2 give
                    // nothing.
                    for (int i = 2; i <= Store.TEMPLES[5]; i++)
                    {
                        AddPostulate(2);
                    }
                    reflector.DysplaySummury(EndGameType.infinityWin, gloryPoints);
                    TutorialAddGlory();
                    // The incremented win count is stored and then passed to DefineSabotage, so
                    // sabotage can first be rolled on the 40th win.
                    int a = Store.CAMPAIGN_WINS;
                    a++;
                    Store.CAMPAIGN_WINS = a;
                    Store.CURRENT_FOUNDATION = Foundation.foundSturmVictory;
                    DefineSabotage(a);
                    if (ChessClansKeeper.instanse.UpdateBonusBuildings())
                    {
                        DefineHunt();
                    }
                    gameManager.GameEnded = true;
                    CapTerritory();
                    Store.PLAYER_LOST_SECTOR = false;
                    Store.instanse.SaveD();
                    break;
            }
            gameManager.EndGameCameraMoving(status);
            // Invoke finds the method by name, so this string must match ShowSummury exactly.
            Invoke("ShowSummury", 5f);
        }
        reflector.ActivateThemeImage(status);
        coinsAdded = true;
    }
    private void RewardForSpellbounds()
    {
        if(SturmModificator.SPELLBOUND)
        {
            Debug.Log("Лагерь заговоренных уничтожен!");
            AddPostulate(20);
        }
    }
    protected void ShowSummury()
    {
        endGameBlock.SetActive(true);
    }
    /// <summary>
    /// Rolls only once t reaches 40; for example, t = 40 with TEMPLES[6] = 1 compares a roll
    /// between 0 and 1 against 0.4 and sets SABOTAGE when the roll is lower.
    /// </summary>
    private void DefineSabotage(int t)
    {
        if (t >= 40)
        {
            float tray = UnityEngine.Random.Range(0f, 1f);
            float condition = sabotageProbabilities[GameKeeper.Store.TEMPLES[6] + 2];
            if (tray < condition) GameKeeper.Store.SABOTAGE = true;
            Debug.Log("На кубиках саботажа выпало " + tray.ToString() + " а Союз Братьев был " + sabotageProbabilities[GameKeeper.Store.TEMPLES[6] + 2].ToString());
        }
    }
    /// <summary>
    /// Sets HUNT when the chance for the current TEMPLES[9] level exceeds a uniform roll; this
    /// method only sets the flag and never clears it.
    /// </summary>
    private void DefineHunt()
    {
        float tray = UnityEngine.Random.Range(0f, 1f);
        if (huntProbabilities[GameKeeper.Store.TEMPLES[9] + 2] > tray)
            GameKeeper.Store.HUNT = true;
        Debug.Log("На кубиках Охоты выпало " + tray.ToString() + " а постоялый двор дал " + huntProbabilities[GameKeeper.Store.TEMPLES[9] + 2].ToString());
    }
    /// <summary>
    /// TARGET_COORS holds x then y, while owner and AddOneSector take y first, so the two values
    /// are swapped in both calls; the captured cell's owner is set to 0.
    /// </summary>
    private void CapTerritory()
    {
        int hori = (int)GameKeeper.Store.TARGET_COORS.x;
        int verti = (int)GameKeeper.Store.TARGET_COORS.y;
        GameKeeper.Store.instanse.owner[verti, hori] = 0;
        GameKeeper.Store.instanse.AddOneSector(new Vector2Int(verti, hori));
    }
    /// <summary>
    /// Moves this session's glory, postulates and revelations into the stored totals. Revelations
    /// are zeroed afterwards, so a later call cannot add them twice.
    /// </summary>
    protected void TutorialAddGlory()
    {
        Store.AVAILABLE_GP += gloryPoints;
        Store.POSTULATES += postulatePoints;
        Store.ACCUMULATED_REVELATIONS += Observer.CURRENT_REVILATIONS;
        Observer.CURRENT_REVILATIONS = 0;
    }

    /// <summary>
    /// Advances to the next campaign row and wraps to 0 after the last one: with 5 rows, level 4
    /// becomes 0.
    /// </summary>
    public void TryingToMoveNextLvl()
    {
        int lvl = Store.CURRENT_LEVEL;
        lvl++;
        if (lvl == campaignRepository.lvlGoals.GetLength(0)) lvl = 0;
        Store.CURRENT_LEVEL = lvl;
        Store.CAMPAIGN_LEVEL = lvl;
    }
    public WeaponType COUNTED_BONUS => countedBonus;
    public virtual void DefineGoal()
    {
        // Level 0 draws a random type that differs from the current targetType. Campaign levels
        // read the next column of the current row and advance goalIndex.
        if (GameKeeper.Store.CURRENT_LEVEL == 0)
        {
            int newTargetIndex;
            do
            {
                newTargetIndex = UnityEngine.Random.Range(0, tTs.Length);
            }
            while (tTs[newTargetIndex] == targetType);
            targetType = tTs[newTargetIndex];
        }
        else
        {
            targetType = campaignRepository.lvlGoals[Store.CURRENT_LEVEL, goalIndex];
            goalIndex++;
        }

        // Each case sets the target and award and shows the goal text. It then adds the counting
        // listener before the checker, so the checker reads the updated count.
        switch (targetType)
        {
            default:
                break;
            case TypesOfTarget.lines:
                targetLines = 25;
                awardSum = 50;
                CreateString(0, true);
                Observer.TraversedLine.AddListener(TraversedLines);
                Observer.TraversedLine.AddListener(CheckTraverseLines);
                break;
            case TypesOfTarget.health:
                targetRepHealth = 25;
                awardSum = 50;
                CreateString(1, true);
                Observer.ReplenishHealth.AddListener(ReplenishHealth);
                Observer.ReplenishHealth.AddListener(CheckReplenishHealth);
                break;
            case TypesOfTarget.corruption:
                corruptionTarget = 25;
                awardSum = 50;
                CreateString(2, true);
                Observer.ClearCorruption.AddListener(ClearCorruption);
                Observer.ClearCorruption.AddListener(CheckClearCorruption);
                break;
            case TypesOfTarget.killingByColumn:
                brickKilledTarget = 3;
                awardSum = 75;
                CreateString(3, true);
                Observer.KillingByColumn.AddListener(KillingByColumn);
                Observer.KillingByColumn.AddListener(CheckKillingByColumn);
                break;
            case TypesOfTarget.useBonus:
                // avaiableBonuses must have been set non-empty through AVAIABLE_BONUSES before
                // this case runs, or indexing the list throws.
                int bonusIndex = UnityEngine.Random.Range(0, avaiableBonuses.Count);
                countedBonus = avaiableBonuses[bonusIndex];
                shortName = Store.instanse.DICT_DEFS[countedBonus].hisName;
                awardSum = DIC_Bonus_Awards[countedBonus];
                CreateString(4, true);
                Observer.BonusUsed.AddListener(BonusUsed);
                Observer.BonusUsed.AddListener(CheckBonusUsed);
                break;
            case TypesOfTarget.killLikeChess:
                int figureIndex = UnityEngine.Random.Range(0, enemyRepository.VARIANTS.Count);
                countedFigure = enemyRepository.VARIANTS[figureIndex];
                // A barricade is redrawn. goalIndex is stepped back so the campaign path rereads
                // the same table slot, and DefineGoal runs again. On level 0 the retry cannot pick
                // killLikeChess, because targetType still holds it.
                if (countedFigure == Figure.Barricade)
                {
                    goalIndex--;
                    DefineGoal();
                    return;
                }
                shortName = DIC_FNAMES[countedFigure];
                awardSum = DIC_Figure_Awards[countedFigure];
                CreateString(5, true);
                Observer.EnemyKilledByPlayer.AddListener(KillingByPlayer);
                Observer.EnemyKilledByPlayer.AddListener(CheckKillingByPlayer);
                break;
            case TypesOfTarget.killedWithBonus:
                int killedFigureIndex = UnityEngine.Random.Range(0, enemyRepository.VARIANTS.Count);
                countedFigure = enemyRepository.VARIANTS[killedFigureIndex];
                shortName = DIC_FNAMES[countedFigure];
                awardSum = 50;
                CreateString(6, true);
                Observer.EnemyKilledByBonus.AddListener(KillingByBonus);
                Observer.EnemyKilledByBonus.AddListener(CheckKillingByBonus);
                break;
        }
    }
    /// <summary>
    /// Builds the goal line from textConstants and the current counts, then sends it to the
    /// reflector with awardSum; define marks the first display of a goal. Cases 4 to 6 take their
    /// counts from the parameters, because those counts live in dictionaries. In English, case 0
    /// with 7 lines done gives "Overcome 25 lines. Overcome 7 out of 25". An unknown target sends
    /// an empty line.
    /// </summary>
    private void CreateString(int target, bool define = false, int bonUs = 0, int kilByPl = 0, int kilByBn = 0)
    {
        string stResalt = "";
        switch (target)
        {
            default:
                print("Чего то не хватает");
                break;
            case 0:
                stResalt = textConstants[languageIndex, 0] + targetLines.ToString() + textConstants[languageIndex, 1] +
                    traversedLines.ToString() + textConstants[languageIndex, 2] + targetLines.ToString();
                break;
            case 1:
                stResalt = textConstants[languageIndex, 3] + targetRepHealth.ToString() + textConstants[languageIndex, 4] +
                    replanishedHealth.ToString() + textConstants[languageIndex, 2] + targetRepHealth.ToString();
                break;
            case 2:
                stResalt = textConstants[languageIndex, 5] + corruptionTarget.ToString() + textConstants[languageIndex, 6] +
                    clearedCorruption.ToString() + textConstants[languageIndex, 2] + corruptionTarget.ToString();
                break;
            case 3:
                stResalt = textConstants[languageIndex, 7] + brickKilledTarget.ToString() + textConstants[languageIndex, 8] +
                    killedByColumn.ToString() + textConstants[languageIndex, 2] + brickKilledTarget.ToString();
                break;
            case 4:
                stResalt = textConstants[languageIndex, 9] + shortName + textConstants[languageIndex, 10] + bonUs.ToString() +
                    textConstants[languageIndex, 2] + 3.ToString();
                break;
            case 5:
                stResalt = textConstants[languageIndex, 7] + 3.ToString() + shortName + textConstants[languageIndex, 11] + kilByPl.ToString() +
                  textConstants[languageIndex, 2] + 3.ToString();
                break;
            case 6:
                stResalt = textConstants[languageIndex, 7] + 3.ToString() + shortName + textConstants[languageIndex, 12] + kilByBn.ToString() +
                 textConstants[languageIndex, 2] + 3.ToString();
                break;
        }
        reflector.DysplayTargetInfo(define, stResalt, true, awardSum);

    }
    /// <summary>
    /// Level 0 ends in victory once the spawner's shift total reaches the deadline read in
    /// DelayedStart.
    /// </summary>
    protected void CheckCompleteMission()
    {
        if (simpleSpawner.TOTAL_NUMBER_OF_SHIFTS >= deadLine)
        {
            AudioRepository.PlaySound("LastLine");
            EndLevel(EndGameType.infinityWin);
        }
    }
    /// <summary>
    /// Each checker redraws the progress text while the count is below target. Once the target is
    /// reached, it removes both listeners of its goal, so later events no longer count, and hands
    /// over to Reduction.
    /// </summary>
    private void CheckTraverseLines()
    {
        if (traversedLines < targetLines) 
        {
            CreateString(0);
            return;
        }
        Observer.TraversedLine.RemoveListener(TraversedLines);
        Observer.TraversedLine.RemoveListener(CheckTraverseLines);
        Reduction();
    }
    private void CheckReplenishHealth(int n)
    {
        if (replanishedHealth < targetRepHealth)
        {
            CreateString(1);
            return;
        }
        Observer.ReplenishHealth.RemoveListener(ReplenishHealth);
        Observer.ReplenishHealth.RemoveListener(CheckReplenishHealth);
        Reduction();
    }
    private void CheckClearCorruption(int n) 
    {
        if (clearedCorruption < corruptionTarget)
        {
            CreateString(2);
            return;
        }
        Observer.ClearCorruption.RemoveListener(ClearCorruption);
        Observer.ClearCorruption.RemoveListener(CheckClearCorruption);
        Reduction();
    }
    private void CheckKillingByColumn() 
    {
        if (killedByColumn < brickKilledTarget) 
        {
            CreateString(3);
            return;
        }
        Observer.KillingByColumn.RemoveListener(KillingByColumn);
        Observer.KillingByColumn.RemoveListener(CheckKillingByColumn);
        Reduction();
    }
    private void CheckBonusUsed(WeaponType wt)
    {
        if(wt == countedBonus)
        {
            // The dictionary entry exists here, because BonusUsed is registered first and adds the
            // key. countedBonus is then set to none, so later uses no longer match.
            if(DIC_bonusUsed[countedBonus] < 3)
            {                
                CreateString(4, false, DIC_bonusUsed[countedBonus]);
                return;
            }
            countedBonus = WeaponType.none;
            Observer.BonusUsed.RemoveListener(BonusUsed);
            Observer.BonusUsed.RemoveListener(CheckBonusUsed);
            Reduction();            
        }
    }
    private void CheckKillingByPlayer(Figure figure)
    {
        if (figure == countedFigure)
        {
            // Safe lookup for the same reason: KillingByPlayer runs first and creates the entry
            // for this figure.
            if (DIC_killedByPlayer[countedFigure] < 3)
            {
                CreateString(5, false, 0, DIC_killedByPlayer[countedFigure]);
                return;
            }
            Observer.EnemyKilledByPlayer.RemoveListener(KillingByPlayer);
            Observer.EnemyKilledByPlayer.RemoveListener(CheckKillingByPlayer);
            Reduction();
        }
    }
    private void CheckKillingByBonus(Figure figure)
    {
        if (figure == countedFigure)
        {
            if (DIC_killedByProjectile[countedFigure] < 3)
            {
                CreateString(6, false, 0, 0, DIC_killedByProjectile[countedFigure]);
                return;
            }
            Observer.EnemyKilledByBonus.RemoveListener(KillingByBonus);
            Observer.EnemyKilledByBonus.RemoveListener(CheckKillingByBonus);
            Reduction();
        }
    }

    /// <summary>
    /// Completion path shared by all goals. It pays awardSum, plus 2 postulates when TEMPLES[5] is
    /// above 0, and hides the goal text. Unless RETREAT is set, it shows mission progress; the
    /// third completed campaign goal ends the level as a tutorial win, and otherwise the next goal
    /// is drawn after one second.
    /// </summary>
    private void Reduction()
    {
        AudioRepository.PlaySound("TargetComplete");
        if (Store.TEMPLES[5] > 0) AddPostulate(2);
        reflector.DysplayTargetInfo(false, "", false, 0);
        AddSomeGloryPoints(awardSum);
        if (!Store.RETREAT)
        {
            reflector.DysplayMisson(false, goalIndex, 3);
            if (goalIndex == 3) EndLevel(EndGameType.tutorialWin);
            else Invoke("FindNewTarget", 1.0f);
        }
    }
    public void AddSomeGloryPoints(int gloryAmount)
    {
        gloryPoints += gloryAmount;
        reflector.DysplayGlory(gloryPoints);
    }

    private void FindNewTarget()
    {
        ClearAllCounters();
        DefineGoal();
    }
    /// <summary>
    /// Resets every progress counter but not the targets, which DefineGoal sets for each goal.
    /// </summary>
    private void ClearAllCounters()
    {
        traversedLines = 0;
        replanishedHealth = 0;
        DIC_killedByPlayer.Clear();
        DIC_killedByProjectile.Clear();
        killedByColumn = 0;
        DIC_bonusUsed.Clear();
        clearedCorruption = 0;
    }
    private void TraversedLines()
    {
        traversedLines++;
    }
    private void ReplenishHealth(int i)
    {
        replanishedHealth += i;
    }
    private void ClearCorruption(int corruption)
    {
        clearedCorruption += corruption;
    }
    private void KillingByColumn()
    {
        killedByColumn++;
    }
    private void BonusUsed(WeaponType wt)
    {
        // The first event for a weapon stores 1 and later ones add 1; both kill counters below
        // follow the same pattern.
        if (DIC_bonusUsed.ContainsKey(wt))
        {
            int a = DIC_bonusUsed[wt];
            a++;
            DIC_bonusUsed[wt] = a;
            return;
        }
        DIC_bonusUsed[wt] = 1;
    }
    private void KillingByPlayer(Figure fG)
    {
        if (DIC_killedByPlayer.ContainsKey(fG))
        {
            int a = DIC_killedByPlayer[fG];
            a++;
            DIC_killedByPlayer[fG] = a;
            return;
        }
        DIC_killedByPlayer[fG] = 1;
    }
    private void KillingByBonus(Figure fG)
    {
        if (DIC_killedByProjectile.ContainsKey(fG))
        {
            int a = DIC_killedByProjectile[fG];
            a++;
            DIC_killedByProjectile[fG] = a;
            return;
        }
        DIC_killedByProjectile[fG] = 1;
    }

    /// <summary>
    /// Empty in this class; subclasses may override it.
    /// </summary>
    public virtual void ChangeShildLevel(int nn)
    {
    }
    public void AddPostulate(int n)
    {
        postulatePoints += n;
        reflector.DysplayPostulates(postulatePoints);
        flithTextSpamer.DysplayFlithText("+" + n.ToString());
    }
    public void RemovePostulate(int n)
    {
        // Does nothing when points are 1 or less; otherwise it subtracts n and shows it as
        // floating text.
        if (postulatePoints > 1)
        {
            postulatePoints -= n;
            reflector.DysplayPostulates(postulatePoints);
            flithTextSpamer.DysplayFlithText("-" + n.ToString());
        }
    }
    private void Awake()
    {
        RecreateShortNameDictionary();
    }
    /// <summary>
    /// Fills DIC_FNAMES, which DefineGoal reads for figure-based goals.
    /// </summary>
    private void RecreateShortNameDictionary()
    {
        DIC_FNAMES = new Dictionary<Figure, string>();
        // The language index is taken modulo 2, so any index selects one of the two name rows:
        // language 3 uses row 1.
        int n = GameKeeper.Store.LANGUAGE%2;
        DIC_FNAMES.Add(Figure.Bishop, possibleShortNames[n, 0]);
        DIC_FNAMES.Add(Figure.Knight, possibleShortNames[n, 1]);
        DIC_FNAMES.Add(Figure.Rook, possibleShortNames[n, 2]);
        DIC_FNAMES.Add(Figure.King, possibleShortNames[n, 3]);
        DIC_FNAMES.Add(Figure.Qween, possibleShortNames[n, 4]);
        DIC_FNAMES.Add(Figure.Pawn, possibleShortNames[n, 5]);
        DIC_FNAMES.Add(Figure.Barricade, possibleShortNames[n, 6]);
    }
    public void Surrender()
    {
        // On level 0 a surrender counts as a retreat defeat: the player loses a sector, pending
        // revelations are dropped and the store is saved. Every level then hands control to the
        // main menu.
        if (Store.CURRENT_LEVEL == 0)
        {
            Store.CURRENT_FOUNDATION = Foundation.foundRetreatDefeat;
            Observer.CURRENT_REVILATIONS = 0;
            Store.instanse.LostOneSector();
            Store.PLAYER_LOST_SECTOR = false;
            Store.instanse.SaveD();
        }       
        Camera.main.GetComponent<MainMenu>().DelayedStart(5);
    }
}
