/*
 * Builds and scrolls the enemy board: Start lays out 8 columns by fieldLength rows of cage tiles,
 * picks one variant of each helper (wakeer, special, spawner, trap and figure assistants,
 * blessing) from Store and SturmModificator flags, fills the opening rows and hands the camera its
 * first target. MoveDeck starts a timed slide that Update animates. Each finished slide recycles
 * the nearest row to the far end, shifts the three grid arrays by one row and spawns content into
 * the new row. The cages, cagesScrips and enemyFigures arrays share [column, row] indexing and are
 * always replaced together by Refill, while bonusAndTrapsInField tracks pickups and traps until
 * they fall behind the player.
 */
using System.Collections.Generic;
using UnityEngine;



public class SimpleSpawner : MonoBehaviour
{
    [Header("Префабы")]
    [SerializeField]
    protected GameObject[] cagesPrefab;
    [SerializeField]
    protected GameObject prefabEnemy;
    [SerializeField]
    GameObject prefabHostage;
    /// <summary>
    /// Filled from GetInitialBarricades in Start, then replaced by GetBarricades just before the
    /// opening rows are spawned.
    /// </summary>
    GameObject[] prefabBarricades;
    /// <summary>
    /// Every object here is parented to the deck, has its collider toggled by
    /// InterActWithColliders, and is removed once it falls behind the player.
    /// </summary>
    protected List<GameObject> bonusAndTrapsInField;

    /// <summary>
    /// Figures placed in a row below this index are woken with WakeEnemy, rows at or beyond it with
    /// WakeFarEnemy.
    /// </summary>
    protected const int lengthControl = 8;
    protected Transform transformDeck;
    protected int totalNumberOfShifts;
    protected EnemyRepository enemyRepository;
    /// <summary>
    /// limit is the second index into campaignRepository.figureProbability and is bounded by
    /// trapsProb's second dimension; deadLine is replaced in Awake by Store.DEADLINE.
    /// </summary>
    protected int fieldLength = 24, limit, deadLine = 10000;
    protected float startTime;
    protected Vector3 startPos, finisPos;
    protected bool moving;
    protected float timeToOverCome;
    protected Utils utils;
    /// <summary>
    /// Shifts still queued after the one in progress; Update counts it down and chains MoveD until
    /// it reaches zero.
    /// </summary>
    protected int numberOfShifts;
    /// <summary>
    /// Row 0 is the row nearest the player; Refill moves every entry one row closer after each
    /// shift, so a reference taken before a shift points at the replaced array.
    /// </summary>
    protected GameObject[,] cages;
    protected Cage[,] cagesScrips;
    protected EnemyFigure[,] enemyFigures;
    protected GameManager gameManager;
    protected Reflector reflector;
    protected EnemyAtack enemyAtack;
    private ObstacleRepository obstacleRepository;
    private PlayerHunter playerHunter;
    protected Transform playerTransform;
    private Player player;
    private Camera mainCam;
    protected FallingCageController fallingCageController;
    protected ParticleController particleController;
    protected OutlineController outlineController;
    protected TargetsController targetsController;
    protected CampaignRepository campaignRepository;
    protected SetsVault setsVault;

    [Header("Вспомогательные элементы")]
    [SerializeField, Tooltip("Ссылка на героя")]
    protected GameObject playerGo;
    [SerializeField, Tooltip("Ссылка на репозиторий осколочных фигур")]
    protected FractureRepository fractureRepository;
    [SerializeField, Tooltip("Указать ссылку на носителя разных контроллеров. ВНИЗУ")]
    private GameObject controllersCarrier;
    [SerializeField, Tooltip("Указать первым обычный будильник, а вторым будильник пустышку который применятся при психических атаках")]
    protected FigureWakeer[] figureWakeers;
    protected FigureWakeer currentWakeer;
    [SerializeField, Tooltip("Указать первым пустышку, а вторым контроллер, который применяется при игровой ситуации Особенные")]
    SpecialFigureController[] specialFigureControllers;
    protected SpecialFigureController currentSpecial;
    [SerializeField]
    protected SpawnerAssistant[] spawnerAssistants;
    protected SpawnerAssistant currentSpawnerAssistant;
    [SerializeField]
    protected TrapSpawnerAssistant[] trapSpawnerAssistants;
    protected TrapSpawnerAssistant currentTrapSpawnerAssistant;
    [SerializeField]
    protected FigureSpamerAssistant[] figureSpamerAssistants;
    protected FigureSpamerAssistant currentFigureSpamerAssistant;
    [SerializeField]
    protected BlessingController[] alternativeBlessingControllers;
    protected BlessingController blessingController;

    private TrapsEffectController trapsEffectController;
    protected RageController rageController;
    protected ColumnFactory columnFactory;
    EntrapmentController entrapmentController;
    BossSpamer bossSpamer;

    /// <summary>
    /// Collects out-of-bounds objects first so bonusAndTrapsInField is not modified while it is
    /// being enumerated.
    /// </summary>
    private List<GameObject> onDelete ;

    private int waweFigureIndex, xlimitIndex;
    /// <summary>
    /// Indexed by Store.TEMPLES[3] + 2 in Awake, so that value must lie in -2..5; for example
    /// TEMPLES[3] = 0 reads index 2, giving 0.2.
    /// </summary>
    private readonly float[] possibleBonusSpamLimit = new float[] { 0.15f, 0.15f, 0.2f, 0.25f, 0.3f, 0.35f, 0.4f, 0.45f };
    /// <summary>
    /// bonusSpamLimit keeps 0.35 unless Awake replaces it on level 0; susaninChance is added to it
    /// in SpawnEnemy.
    /// </summary>
    private float bonusSpamLimit = 0.35f, susaninChance;
    /// <summary>
    /// Column ranges read by Create as start inclusive, end exclusive; (2, 6) spawns columns 2, 3,
    /// 4 and 5. Index 0 covers the whole row and is used only by WaveSpam.
    /// </summary>
    private readonly Vector2[] xLimits = new Vector2[] { new Vector2(0, 8), new Vector2(0, 4), new Vector2(4, 8), new Vector2(2, 6), new Vector2(0, 3), new Vector2(1, 4), new Vector2(2, 5), new Vector2(3, 6), new Vector2(4, 7), new Vector2(5, 8) };
    /// <summary>
    /// Repeated entries weight the random pick in CallMidWave: Pawn 3 in 8, Bishop 2 in 8, Rook 2
    /// in 8, Qween 1 in 8.
    /// </summary>
    private readonly Figure[] possibleFigures = new Figure[] { Figure.Pawn, Figure.Pawn, Figure.Pawn, Figure.Bishop, Figure.Bishop, Figure.Rook, Figure.Rook, Figure.Qween };
    protected CameraMoverSimple cameraMoverSimple;

    /// <summary>
    /// Extra probability added to bonusSpamLimit when SpawnEnemy decides between a bonus and a
    /// trap.
    /// </summary>
    public float SUSANIN { set { susaninChance = value; } }
    public int LIMIT { get { return limit; } }
    /// <summary>
    /// Reads through currentTrapSpawnerAssistant, so it is only usable after Start has chosen one.
    /// </summary>
    public int TRAP_VARIANT_COUNTS { get { return currentTrapSpawnerAssistant.TRAP_VARIANT_COUNTS; } }
    public int TOTAL_NUMBER_OF_SHIFTS { get { return totalNumberOfShifts; } }
    /// <summary>
    /// Runs before Start; on level 0 it sets the bonus chance from TEMPLES[3] and saves the
    /// PLAYER_LOST_SECTOR flag right away.
    /// </summary>
    public virtual void Awake()
    {
        campaignRepository = GetComponent<CampaignRepository>();
        deadLine = Store.DEADLINE;
        if (Store.CURRENT_LEVEL == 0)
        {
            bonusSpamLimit = possibleBonusSpamLimit[Store.TEMPLES[3] + 2];
            Store.PLAYER_LOST_SECTOR = true;
            Store.instanse.SaveD();
        }
    }

    /// <summary>
    /// Lowers limit and clamps it at zero; limit 3 with nn 5 ends at 0.
    /// </summary>
    public void ReduceComplexity(int nn)
    {
        limit -= nn;
        if (limit < 0)
        {
            limit = 0;
        }
    }
    /// <summary>
    /// Order matters here: components and the tile grid must exist before any figure is placed, the
    /// helper variants must be chosen before PrimaryEnemySpawn uses them, and SetTrapPrimaryLimit
    /// runs only after the opening rows, so those rows read figureProbability with limit as it
    /// stood before that call.
    /// </summary>
    public virtual void Start()
    {
        gameManager = GetComponent<GameManager>();
        enemyAtack = GetComponent<EnemyAtack>();
        enemyRepository = GetComponent<EnemyRepository>();
        transformDeck = GetComponent<Transform>();
        outlineController = GetComponent<OutlineController>();
        targetsController = GetComponent<TargetsController>();
        fallingCageController = GetComponent<FallingCageController>();
        particleController = GetComponent<ParticleController>();
        reflector = GetComponent<Reflector>();
        utils = GetComponent<Utils>();
        cameraMoverSimple = GetComponent<CameraMoverSimple>();

        playerHunter = playerGo.GetComponent<PlayerHunter>();
        playerTransform = playerGo.GetComponent<Transform>();
        player = playerGo.GetComponent<Player>();
        mainCam = Camera.main;
        trapsEffectController = controllersCarrier.GetComponent<TrapsEffectController>();
        rageController = controllersCarrier.GetComponent<RageController>();
        columnFactory = controllersCarrier.GetComponent<ColumnFactory>();

        cages = new GameObject[8, fieldLength];
        cagesScrips = new Cage[8, fieldLength];
        enemyFigures = new EnemyFigure[8, fieldLength];

        setsVault = GetComponent<SetsVault>();
       
        // Each tile is offset 0.1 further than the previous one in x and each row 0.1 further in
        // z, so tile (column c, row i) sits at x = -3 + 1.1c, z = 1.1i, matching the positions
        // used for spawned figures.
        float xOffset = 0, zOffset = 0;

        prefabEnemy = setsVault.ProvidePrefab();

        bonusAndTrapsInField = new List<GameObject>();
        // Alternates the two cage prefabs; the extra increment after each row of 8 makes the next
        // row start on the other prefab, so row 0 starts with prefab 0 and row 1 with prefab 1.
        int ind = 0;
        for (int i = 0; i < fieldLength; i++)
        {
            // j runs -3..4 and is stored at column j + 3, giving array columns 0..7.
            for (int j = -3; j < 5; j++)
            {
                GameObject sprite = Instantiate(cagesPrefab[ind % 2], new Vector3(j + xOffset, 1.49f, i + +zOffset), Quaternion.identity);
                ind++;
                xOffset += 0.1f;
                sprite.transform.SetParent(transformDeck);
                cages[j + 3, i] = sprite;
                cagesScrips[j + 3, i] = sprite.GetComponent<Cage>();
                cagesScrips[j + 3, i].DelayedStart(gameManager, this, targetsController);
            }
            ind++;
            xOffset = 0;
            zOffset += 0.1f;
        }

        obstacleRepository = GetComponent<ObstacleRepository>();
        prefabBarricades = obstacleRepository.GetInitialBarricades();

        // A retreat forces PSYCHO and WARLOCK off and uses fixed variants; in this branch none of
        // the chosen assistants or the blessing controller receive DelayedStart here.
        if (Store.RETREAT)
        {
            SturmModificator.PSYCHO = false;
            SturmModificator.WARLOCK = false;
            currentWakeer = figureWakeers[0].GetComponent<FigureWakeer>();
            currentSpecial = specialFigureControllers[0];
            currentSpawnerAssistant = spawnerAssistants[1];
            currentTrapSpawnerAssistant = trapSpawnerAssistants[1];
            currentFigureSpamerAssistant = figureSpamerAssistants[0];
            blessingController = alternativeBlessingControllers[1];
        }
        else
        {
            // Per the inspector tooltip, index 1 is the dummy wakeer used under psychic attacks.
            if (SturmModificator.PSYCHO)
            {
                currentWakeer = figureWakeers[1].GetComponent<FigureWakeer>();
            }
            else
            {
                currentWakeer = figureWakeers[0].GetComponent<FigureWakeer>();
            }

            if (SturmModificator.OBSTACLES)
            {
                currentTrapSpawnerAssistant = trapSpawnerAssistants[2];
            }
            else
            {
                currentTrapSpawnerAssistant = trapSpawnerAssistants[0];
            }
            // Only the trap assistant chosen in this branch is initialised; the others in the
            // array are left untouched.
            currentTrapSpawnerAssistant.DelayedStart(this, campaignRepository, transformDeck, trapsEffectController, gameManager, fractureRepository, playerTransform, outlineController, particleController, utils, playerHunter);

            // Prepares the boss spawner that FadeCagesLine calls every 25 shifts while WARLOCK is
            // on.
            if (SturmModificator.WARLOCK)
            {
                BossMechanicsActivation();
            }
            if (SturmModificator.SPECIALIST)
            {
                currentSpecial = specialFigureControllers[1];
            }
            else
            {
                currentSpecial = specialFigureControllers[0];
            }
            // CACHES uses variant 2; otherwise level 1 uses variant 1 without DelayedStart and
            // every other level uses variant 0 with it.
            if (SturmModificator.CACHES)
            {
                currentSpawnerAssistant = spawnerAssistants[2];
                currentSpawnerAssistant.DelayedStart(this, playerHunter, targetsController, campaignRepository, player, playerTransform);
            }
            else
            {
                if (Store.CURRENT_LEVEL == 1)
                {
                    currentSpawnerAssistant = spawnerAssistants[1];
                }
                else
                {
                    currentSpawnerAssistant = spawnerAssistants[0];
                    currentSpawnerAssistant.DelayedStart(this, playerHunter, targetsController, campaignRepository, player, playerTransform);
                }
            }
            if (SturmModificator.HOSTAGES)
            {
                currentFigureSpamerAssistant = figureSpamerAssistants[1];
            }
            else
            {
                currentFigureSpamerAssistant = figureSpamerAssistants[0];
            }
            currentFigureSpamerAssistant.DelayedStart(this, enemyRepository);

            // On level 0 the blessing comes from this object's own component when TEMPLES[12] is
            // above -1, otherwise from alternative 0; other levels use alternative 1 without
            // DelayedStart.
            if (Store.CURRENT_LEVEL == 0)
            {
                if (Store.TEMPLES[12] > -1)
                {
                    blessingController = GetComponent<BlessingController>();
                }
                else
                {
                    blessingController = alternativeBlessingControllers[0];
                }
                blessingController.DelayedStart();
            }
            else
            {
                blessingController = alternativeBlessingControllers[1];
            }


        }
        // Runs for both branches so the player hunter and game manager always share the same
        // special controller as the spawner.
        currentSpecial.Set(playerHunter, playerTransform, this, targetsController, gameManager);
        playerHunter.CURRENT_SPECIAL = currentSpecial;
        gameManager.CURRENT_SPECIAL = currentSpecial;

        // line and row come back as the last row and column where a figure was placed, which
        // become the first camera target.
        PrimaryEnemySpawn(out float line, out float row);

        cameraMoverSimple.SetFirstCamera(new Vector2Int((int)line, (int)row));
        gameManager.DelayedStart();
        trapsEffectController.DelayedStart(transformDeck);
        SetTrapPrimaryLimit();


        onDelete = new List<GameObject>();
    }

    private void BossMechanicsActivation()
    {
        bossSpamer = controllersCarrier.GetComponent<BossSpamer>();
        bossSpamer.DelayedStart(this, enemyAtack, utils, playerTransform, gameManager, fractureRepository, outlineController, particleController, transformDeck, playerHunter);
    }

    /// <summary>
    /// Starting limit by enemy level: 3 for level 0, 5 for level 1, 7 for any higher level.
    /// </summary>
    private void SetTrapPrimaryLimit()
    {
        switch (Store.ENEMY_LEVEL)
        {
            case 0:
                limit = 3;
                break;
            case 1:
                limit = 5;
                break;
            default:
                limit = 7;
                break;
        }
    }

    protected void PrimaryEnemySpawn(out float line, out float row)
    {
        row = 3;
        line = 20;
        int startIndex = 3;
        // With entrapment outside a retreat, filling starts at row 16 and the entrapment
        // controller receives the figure grid first.
        if (SturmModificator.ENTRAPMENT&&!Store.RETREAT)
        {
            startIndex = 16;
            entrapmentController = controllersCarrier.GetComponent<EntrapmentController>();
            entrapmentController.HelpToNovice(enemyFigures, this,player,currentSpawnerAssistant,currentWakeer);
        }
        prefabBarricades = obstacleRepository.GetBarricades();
        for (int n = startIndex; n < fieldLength - 3; n++)
        {
            
            // SpawnEnemy returns the figure's column, or -1 when the row got only traps or a wave.
            float ix = SpawnEnemy(n);
            if (ix != -1)
            {
                line = n;
                row = ix;
            }
        }
    }

    /// <summary>
    /// Black figures are woken on every call, but a new slide starts only when none is running; num
    /// 3 starts one shift now and queues 2 more.
    /// </summary>
    public void MoveDeck(int num)
    {
        currentWakeer.WakeBlackFigures(num, enemyFigures);
        if (moving == false)
        {
            numberOfShifts = num - 1;
            MoveD();
        }
    }

    /// <summary>
    /// Sets up one 0.25 s slide of 1.1 units toward -z, the same distance as the spacing between
    /// rows.
    /// </summary>
    private void MoveD()
    {
        moving = true;
        startTime = Time.time;
        startPos = transform.position;
        finisPos = transform.position;
        finisPos.z = transform.position.z - 1.1f;
        timeToOverCome = 0.25f;
    }

    private void Update()
    {
        if (moving)
        {
            // Linear interpolation from the start position; timeFraction can pass 1 on the last
            // frame, so the position is snapped to finisPos below.
            float timeFraction = (Time.time - startTime) / timeToOverCome;
            Vector3 inside = (1 - timeFraction) * startPos + timeFraction * finisPos;
            transform.position = inside;
            if (timeFraction > 1)
            {
                AudioRepository.PlaySound("MoveLine");
                totalNumberOfShifts++;
                Observer.OnTraversedLine();
                // Every fifth completed shift asks the enemy repository to change its variants.
                if (totalNumberOfShifts%5 == 0)
                {
                    enemyRepository.ChangeVariats();
                }

                FadeCagesLine();

                transform.position = finisPos;
                moving = false;
                // Further queued shifts start after a 0.5 s pause; Invoke looks the method up by
                // name, so it must match MoveD.
                if (numberOfShifts != 0)
                {
                    numberOfShifts--;
                    Invoke("MoveD", 0.5f);

                }
                else
                {
                    // Once the last queued shift ends, time scale returns to 1 and the turn either
                    // goes to the player or, when CheckTurnTransmission returns true, to the game
                    // manager's button check.
                    Time.timeScale = 1;
                    if (!rageController.CheckTurnTransmission())
                    {
                        gameManager.GiveMoveToPlayer();
                    }
                    else
                    {
                        gameManager.CheckButtonPress();
                    }
                }
            }
        }
    }

    /// <summary>
    /// For each column, the row 0 tile is hidden, a falling copy is spawned with a random delay of
    /// up to 0.25 s, and the tile is moved 1.1 beyond the last row; any figure still in row 0 is
    /// executed as outOfBorder.
    /// </summary>
    private void FadeCagesLine()
    {
        for (int i = 0; i < 8; i++)
        {
            float timeToMoveCage = Random.Range(0, 0.25f);
            cages[i, 0].SetActive(false);
            fallingCageController.CreateFallingCage(cages[i, 0].transform.position, timeToMoveCage,cagesScrips[i,0].MATERIAL);
            cages[i, fieldLength - 1].SetActive(true);
            Vector3 nextRowPos = cages[i, fieldLength - 1].transform.position;
            nextRowPos.z += 1.1f;
            cages[i, 0].transform.position = nextRowPos;
            if (enemyFigures[i, 0] != null)
            {
                enemyFigures[i, 0].Execute(DeactivateStatus.outOfBorder);
            }
        }
        // Refill must run before the new row is spawned so index fieldLength - 2 refers to the
        // shifted grid.
        Refill();

        // Every 25 shifts the column limit changes. With WARLOCK a boss replaces the normal spawn
        // and every 50 shifts the limit rises; without it, multiples of 50 raise the limit and try
        // a wave instead of a normal spawn, while shift 75 falls through to SpawnEnemy.
        if (totalNumberOfShifts%25 == 0)
        {
            columnFactory.ChangeColumnLimit();
            if (SturmModificator.WARLOCK)
            {
                cameraMoverSimple.RememberKeyTransform(bossSpamer.SpamBoss(fieldLength - 2), 3.2f, "AccentBoss");
                if (totalNumberOfShifts % 50 == 0)
                {

                    ChangeLimit();

                }
            }
            else
            {
                if (totalNumberOfShifts % 50 == 0)
                {
                    ChangeLimit();

                    TryCallWave();
                }
                else
                {
                    SpawnEnemy(fieldLength - 2);
                }
            }
        }
        else
        {
            SpawnEnemy(fieldLength - 2);
        }

        OutOfBoundsCheck();
    }

    /// <summary>
    /// No mid wave once within the final 32 shifts before deadLine; otherwise the chance is 1 in 3
    /// at enemy level 0, 1 in 2 at level 1 and certain above.
    /// </summary>
    private void TryCallWave()
    {
        if (totalNumberOfShifts > deadLine - 32) return;

        switch (Store.ENEMY_LEVEL)
        {
            case 0:
                if (Random.Range(0, 3) == 0)
                {
                    CallMidWave();
                }
                break;
            case 1:
                if (Random.Range(0, 2) == 0)
                {
                    CallMidWave();
                }
                break;
            default:
                CallMidWave();
                break;
        }
    }

    /// <summary>
    /// xlimitIndex starts at 1, so a mid wave never fills the whole row; it always gets a camera
    /// accent.
    /// </summary>
    private void CallMidWave()
    {
        waweFigureIndex = Random.Range(0, possibleFigures.Length);
        xlimitIndex = Random.Range(1, xLimits.Length);
        Create(fieldLength - 2, possibleFigures[waweFigureIndex], xLimits[xlimitIndex], true);
    }

    /// <summary>
    /// Raises limit by one but not past the last index of trapsProb's second dimension.
    /// </summary>
    private void ChangeLimit()
    {
        if (limit < campaignRepository.trapsProb.GetLength(1) - 1)
        {
            limit++;
        }
    }

    
    /// <summary>
    /// Builds new arrays in which row n takes row n + 1 and the last row takes the old row 0 tiles,
    /// which FadeCagesLine has just moved past the far end.
    /// </summary>
    private void Refill()
    {
        GameObject[,] cachList = new GameObject[8, fieldLength];
        Cage[,] cachSList = new Cage[8, fieldLength];
        EnemyFigure[,] eneList = new EnemyFigure[8, fieldLength];
        for (int n = 0; n < fieldLength - 1; n++)
        {
            for (int m = 0; m < 8; m++)
            {
                cachList[m, n] = cages[m, n + 1];
                cachSList[m, n] = cagesScrips[m, n + 1];
                eneList[m, n] = enemyFigures[m, n + 1];
            }
        }
        for (int m = 0; m < 8; m++)
        {
            cachList[m, fieldLength - 1] = cages[m, 0];
            cachSList[m, fieldLength - 1] = cagesScrips[m, 0];
            // The last row of figures takes the old row 0 figure that was just removed, as the
            // cages above take the old row 0 tiles.
            eneList[m, fieldLength - 1] = enemyFigures[m, 0];
        }
        cages = cachList;
        cagesScrips = cachSList;
        enemyFigures = eneList;

    }
    public Cage[,] CAGES { get { return cagesScrips; } }
    public EnemyFigure[,] ENEMY_FIGURES { get { return enemyFigures; } }
    public int FIELD_LENGTH { get { return fieldLength; } }


    /// <summary>
    /// Within the final 32 shifts before deadLine only WaveSpam runs. Otherwise Random.Range(pe.x,
    /// pe.y) excludes pe.y, so with pe = (0, 3) a figure appears 1 time in 3 and the rest of the
    /// time the row gets traps only.
    /// </summary>
    public virtual int SpawnEnemy(float zPos)
    {
        if (totalNumberOfShifts > deadLine - 32)
        {
            WaveSpam(zPos);
            return -1;
        }
        else
        {
            Vector2Int pe = campaignRepository.figureProbability[Store.CURRENT_LEVEL, limit];
            if (Random.Range(pe.x, pe.y) != 0)
            {
                // Passing 8 for both columns, which lies outside 0..7, marks that no column holds
                // a figure or bonus.
                currentTrapSpawnerAssistant.TrapSpam(zPos, 8, 8);
                return -1;
            }
            else
            {
                int x = Random.Range(0, 8);
                currentFigureSpamerAssistant.PrepareFigureSpam(x, zPos);

                // The figure's column then gets a bonus with probability bonusSpamLimit +
                // susaninChance, otherwise the trap assistant is told the figure's column.
                if (Random.Range(0f, 1f) <= bonusSpamLimit + susaninChance)
                {
                    currentSpawnerAssistant.SpawnBonus(x, zPos);
                }
                else
                {
                    currentTrapSpawnerAssistant.TrapSpam(zPos, x,8);
                }

                return x;
            }
        }
    }

    /// <summary>
    /// Parents and tracks the object, then asks for traps around the given figure and bonus
    /// columns.
    /// </summary>
    public void Reduction(GameObject go, float zPos, int xFigure, int xBonus)
    {
        go.transform.SetParent(transformDeck);
        bonusAndTrapsInField.Add(go);
        currentTrapSpawnerAssistant.TrapSpam(zPos, xFigure, xBonus);
    }
    public void SetTraps(float zTrap, int xTrap, int v)
    {
        currentTrapSpawnerAssistant.SetTraps(zTrap, xTrap, v);
    }
    public void EspecialTrapSet(Vector3 pos, GameObject espTrapPrefab)
    {
        currentTrapSpawnerAssistant.EspecialTrapSet(pos, espTrapPrefab);
    }
    public void DecreaseTrapsNubmer()
    {
        currentTrapSpawnerAssistant.DecreaseTrapsNubmer();
    }

    public void AddBonusOrTrap(GameObject go)
    {
        bonusAndTrapsInField.Add(go);
    }

    public void RemoveBonus(GameObject go)
    {
        bonusAndTrapsInField.Remove(go);
    }

    /// <summary>
    /// Anything whose z is behind the player is dropped from tracking: the three trap tags lower
    /// the trap count and are destroyed at once, Postulate objects are destroyed after 0.5 s, and
    /// every other object must carry a PowerUp, which fades out.
    /// </summary>
    private void OutOfBoundsCheck()
    {
        onDelete.Clear();
        foreach (GameObject go in bonusAndTrapsInField)
        {
            if (go.transform.position.z < playerTransform.position.z)
            {
                onDelete.Add(go);
            }
        }
        foreach (GameObject go in onDelete)
        {
            RemoveBonus(go);
            if (go.CompareTag("TrapEnergy") || go.CompareTag("TrapFlith") || go.CompareTag("TrapSpike"))
            {
                currentTrapSpawnerAssistant.DecreaseTrapsNubmer();
                Destroy(go);
            }
            else if (go.CompareTag("Postulate"))
            {
                Destroy(go, 0.5f);
            }
            else
            {
                go.GetComponent<PowerUp>().ActivateFading();
            }
        }
        trapsEffectController.OutOfBoundsCheck();
    }

    /// <summary>
    /// Every tracked object must carry a Collider; the special and blessing auras are switched to
    /// the same state.
    /// </summary>
    public virtual void InterActWithColliders(bool enableCollider)
    {
        foreach (GameObject go in bonusAndTrapsInField)
        {
            go.GetComponent<Collider>().enabled = enableCollider;
        }
        currentSpecial.EnableThiefAura(enableCollider);
        blessingController.EnableSanctuaryAura(enableCollider);
    }


    /// <summary>
    /// Set-only indexer that clears the figure slot at [x, z]; the assigned value is ignored.
    /// </summary>
    public int this[int x, int z]
    {
        set { enemyFigures[x, z] = null; }

    }
    /// <summary>
    /// World position is x = -3 + 1.1x, z = 1.1 zPos; column 2 at zPos 22 lands at (-0.8, 1.6,
    /// 24.2). A sanctuary can replace a normal figure and is prepared as a Barricade, while
    /// Barricade requests pick a random prefab.
    /// </summary>
    public Transform SimpleEnemySpawn(int x, float zPos, Figure fgr)
    {
        GameObject go;
        EnemyFigure eFs;
        if (fgr != Figure.Barricade)
        {
            GameObject sanct;
            if (blessingController.CanCreateSanctuary(x, out sanct))
            {
                go = Instantiate(sanct, new Vector3(-3 + x * 1.1f, 1.6f, zPos * 1.1f), Quaternion.identity);
                PrepareFigure(go, out eFs, Figure.Barricade);
                BlessingAura auraBlessing = go.GetComponent<Sanctuary>().BLESSING_AURA;
                auraBlessing.OnAllParticles();
                blessingController.AddBlessingAura(auraBlessing);
            }
            else
            {
                go = Instantiate(prefabEnemy, new Vector3(-3 + x * 1.1f, 1.6f, zPos * 1.1f), Quaternion.identity);
                PrepareFigure(go, out eFs, fgr);
                currentSpecial.CreateFigure(eFs, fgr);
            }
        }
        else
        {
            int r = Random.Range(0, prefabBarricades.Length);
            go = Instantiate(prefabBarricades[r], new Vector3(-3 + x * 1.1f, 1.6f, zPos * 1.1f), Quaternion.identity);
            PrepareFigure(go, out eFs, fgr);
        }
        // zPos is truncated to int for the grid index.
        StandartOperation(x, (int)zPos, eFs, go);

        return go.transform;
    }

    public void HostageSpam(int x, float zPos, Figure fgr, FlithTextSpamer fTs)
    {
        // Hostages are rotated 180 degrees around Y and get extra references before being
        // registered like other figures.
        GameObject go = Instantiate(prefabHostage, new Vector3(-3 + x * 1.1f, 1.6f, zPos * 1.1f), Quaternion.Euler(new Vector3(0, 180, 0)));
        EnemyFigure eFs;
        PrepareFigure(go, out eFs, fgr);
        go.GetComponent<Hostage>().AdditionalInfo(playerHunter, mainCam, targetsController, fTs);
        StandartOperation(x, (int)zPos, eFs, go);

    }

    /// <summary>
    /// Registers the figure in the grid, wakes it by distance and parents it to the deck so it
    /// moves with each shift.
    /// </summary>
    private void StandartOperation(int x, int z, EnemyFigure eFs, GameObject go)
    {
        enemyFigures[x, z] = eFs;
        if (z < lengthControl)
        {
            currentWakeer.WakeEnemy(eFs);
        }
        else
        {
            currentWakeer.WakeFarEnemy(eFs);
        }

        go.transform.SetParent(transformDeck);
    }

    /// <summary>
    /// The instantiated prefab must have an EnemyFigure component.
    /// </summary>
    protected void PrepareFigure(GameObject go, out EnemyFigure eFs, Figure fgr)
    {
        eFs = go.GetComponent<EnemyFigure>();
        eFs.DelayedStart(fgr, enemyAtack, utils, playerTransform, gameManager, fractureRepository, outlineController, particleController);
    }

    /// <summary>
    /// Like SimpleEnemySpawn for a plain figure, but with no sanctuary check, no special-controller
    /// call and no entry in enemyFigures.
    /// </summary>
    public EnemyFigure CreateTwin(int x, float zPos, Figure fgr)
    {
       
        GameObject go = Instantiate(prefabEnemy, new Vector3(-3 + x * 1.1f, 1.6f, zPos * 1.1f), Quaternion.identity);

        EnemyFigure eFs;
        PrepareFigure(go, out eFs, fgr);

        if ((int)zPos < lengthControl)
        {
            currentWakeer.WakeEnemy(eFs);
        }
        else
        {
            currentWakeer.WakeFarEnemy(eFs);
        }
        go.transform.SetParent(transformDeck);

        return eFs;
    }

    /// <summary>
    /// Only three exact shift counts place full rows: with deadLine 10000, shift 9969 gives pawns,
    /// 9973 bishops and 9977 rooks with a camera accent; other shifts in the final window place
    /// nothing.
    /// </summary>
    protected void WaveSpam(float zPos)
    {
        Figure tF;
        if (totalNumberOfShifts == deadLine - 31)
        {
            tF = Figure.Pawn;
            Create(zPos,tF,xLimits[0],false);
        }
        else
        {
            if (totalNumberOfShifts == deadLine - 27)
            {
                tF = Figure.Bishop;
               Create(zPos, tF, xLimits[0], false);
            }
            else
            {
                if (totalNumberOfShifts == deadLine - 23)
                {
                    tF = Figure.Rook;
                    Create(zPos, tF, xLimits[0], true);
                }
            }
        }

    }

    /// <summary>
    /// Spawns tF in columns xLimit.x up to but not including xLimit.y. With an accent, the camera
    /// targets index Count / 2, so four figures focus on the third.
    /// </summary>
    protected void Create(float zPos, Figure tF, Vector2 xLimit, bool cameraAccent)
    {
        if (cameraAccent)
        {
            List<Transform> transforms = new List<Transform>();
            for (int c = (int)xLimit.x; c < (int)xLimit.y; c++)
            {
                transforms.Add(SimpleEnemySpawn(c, zPos, tF));
            }
            int mid = transforms.Count / 2;
            cameraMoverSimple.RememberKeyTransform(transforms[mid], 2.7f, "AccentChain");
        }
        else
        {
            for (int c = (int)xLimit.x; c < (int)xLimit.y; c++)
            {
                SimpleEnemySpawn(c, zPos, tF);
            }
        }
        
    }

    /// <summary>
    /// Clears the hero-on-button flag before the trap assistant handles leaving.
    /// </summary>
    public void ButtonLeaving()
    {
        currentTrapSpawnerAssistant.HERO_ON_BUTTON = false;
        currentTrapSpawnerAssistant.ButtonLeaving();
    }

    public bool BUTTON_ENTERED { set { currentTrapSpawnerAssistant.HERO_ON_BUTTON = value; } }
    public bool HERO_ON_BUTTON { get { return currentTrapSpawnerAssistant.HERO_ON_BUTTON; } }


    /// <summary>
    /// Forwards to the trap assistant to activate all its traps.
    /// </summary>
    public void ActivateWheels()
    {
        currentTrapSpawnerAssistant.ActivateAllTraps();
    }

    /// <summary>
    /// Forwards to whichever blessing controller Start chose.
    /// </summary>
    public void GiveOptionChooseNewBlessing()
    {
        blessingController.GiveOptionChooseBlessing();
    }
}
