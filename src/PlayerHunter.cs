/*
 * Reacts to whatever the hero's trigger touches and keeps the hero's energy. OnTriggerEnter
 * dispatches on the other collider's tag: enemies either wound the hero while gameManager still
 * counts attacks or are killed by it, which can change the hero's figure and topple columns;
 * traps, meteorites, projectiles and lava cost energy; pickups go to the absorber. In this class
 * energy changes only at Start and through CreateFloatingScore. Pillars queue one reaction on
 * Observer.HeroFinishedMovement, which Player fires and clears at the end of a move. Awake builds
 * the damage table, and Start resolves the collaborators and the starting energy.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerHunter : MonoBehaviour, ICanbeAnimated
{
    protected ParticleController particleController;

    [Tooltip("Указать ссылку на контроллер всплывающего текста для Славы")]
    [SerializeField]  private FlithTextSpamer flithTextSpamer;
    [SerializeField] private GameObject[] prefabFloatingScores;
    [SerializeField] protected GameObject deck;
    protected Figure defeatedFigure;
    protected Player player;
    protected GameManager gameManager;
    private CameraMoverSimple cameraMoverSimple;
    private TargetsController targetsController;
    private SimpleSpawner simpleSpawner;
    private Utils utils;
    [SerializeField] private Transform canvas;
    protected bool alreadyFall;
    protected Animator animator;
    /// <summary>
    /// Assigning an animator also clears its NonCombat flag; animator can stay null, and every use
    /// below checks for that.
    /// </summary>
    public Animator ANIMATOR { get { return animator; } set { animator = value; animator.SetBool("NonCombat", false); } }
    private GameObject selected;
    public GameObject SELECTED { set { selected = value; } }
    private int energy = 100;
    /// <summary>
    /// Start indexes this with Store.TEMPLES[0] + 2, so temple values -2 to 5 are in range; a value
    /// of 0 gives 100 energy.
    /// </summary>
    private readonly int[] possibleEnergyLevel = new int[] { 80, 80, 100, 115, 130, 145, 160, 175 };
    private bool towersFall = false;
    [SerializeField] private Bandolier bandolier;
    [SerializeField] private Transform spawnCardSourceTransfom;
    private Camera mainCam;
    private Reflector reflector;
    private bool retreat = false;
    /// <summary>
    /// Trap costs are negative energy changes; figure set 6 lowers them to -5 and -3 in Start.
    /// </summary>
    private int healthDecreaseForEnergyTrap = -10;
    private int healthDecreaseForSpikeTrap = -5;
    /// <summary>
    /// Revelations passed on per fallen queen; figure set 19 raises it to 2.
    /// </summary>
    private int revilationsNumber = 1;
    /// <summary>
    /// Base meteorite cost; the health meteorite doubles it, and IncreasePunishLevel sets it to
    /// -100.
    /// </summary>
    private int healthLostFromMeteorite = -10;
    private int damageAmount;
    [SerializeField] private Transform[] transitPointsTransform;
    [Tooltip("Носитель основных боеваых контроллеров")]
    [SerializeField] private GameObject controllersCarrier;
    private VampirismController vampirismController;
    private RageController rageController;
    private ColumnFactory columnFactory;
    private Absorber absorber;
    private BossSpamer bossSpamer;
    private BlessingAura touchedBlessingAura;
    /// <summary>
    /// Reward per killed figure: outside retreat it is multiplied by the vampirism multiplier, and
    /// in retreat it is added unchanged to the shield.
    /// </summary>
    private Dictionary<Figure, int> DIC_DestructionRewards = new Dictionary<Figure, int> {
        { Figure.Pawn, 1},
        { Figure.King, 5},
        { Figure.Knight, 3},
        { Figure.Bishop, 3},
        { Figure.Rook, 3 },
        { Figure.Qween, 10 },
        { Figure.Warlock, 5 },
        { Figure.Hostage, 0 }};
    /// <summary>
    /// Positive penalties per enemy figure, filled by SetDangerLevel and negated when applied.
    /// </summary>
    private Dictionary<Figure, int> DIC_DamagePenalty = new Dictionary<Figure, int>();
    private SpecialFigureController currentSpecial;

    public SpecialFigureController CURRENT_SPECIAL { set { currentSpecial = value; } }

    public void ChangeDestructionReward(Figure fGr, int rewardSum)
    {
        DIC_DestructionRewards[fGr] = rewardSum; 
    }

    public bool TOWERS_FALL { get { return towersFall; } }

    #region Start, OnTrigger
    /// <summary>
    /// Awake runs before any Start, so the damage table and the Player reference exist before the
    /// first frame.
    /// </summary>
    protected void Awake()
    {
        SetDangerLevel();
        player = GetComponent<Player>();
    }
    /// <summary>
    /// deck and controllersCarrier must carry all these components; the Store values are read once
    /// here.
    /// </summary>
    public virtual void Start()
    {
        gameManager = deck.GetComponent<GameManager>();
        cameraMoverSimple = deck.GetComponent<CameraMoverSimple>();
        targetsController = deck.GetComponent<TargetsController>();
        utils = deck.GetComponent<Utils>();
        simpleSpawner = deck.GetComponent<SimpleSpawner>();
        reflector = deck.GetComponent<Reflector>();
        particleController = deck.GetComponent<ParticleController>();
        vampirismController = controllersCarrier.GetComponent<VampirismController>();
        rageController = controllersCarrier.GetComponent<RageController>();
        columnFactory = controllersCarrier.GetComponent<ColumnFactory>();
        absorber = controllersCarrier.GetComponent<Absorber>();
        bossSpamer = controllersCarrier.GetComponent<BossSpamer>();
        
        energy = possibleEnergyLevel[Store.TEMPLES[0] + 2];
        reflector.DysplayEnergy(energy); //энергия ГГ
        mainCam = Camera.main;
        
        if(Store.FIGURE_SET_INDEX == 6)
        {
        healthDecreaseForEnergyTrap = -5;
        healthDecreaseForSpikeTrap = -3;
        }
        else if(Store.FIGURE_SET_INDEX == 19)
        {
            revilationsNumber = 2;
        }

        // retreat is copied once here, while ReductionFromKing and ReductionFromQween read
        // Store.RETREAT directly.
        retreat = Store.RETREAT;

        AudioRepository.UpdateHurtSound(Store.RETREAT);
    }
    /// <summary>
    /// Only the first matching tag is handled per contact, since the branches form one else-if
    /// chain.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            EnemyFigure enemyFigure = other.gameObject.GetComponent<EnemyFigure>();
            defeatedFigure = enemyFigure.FIGURE;
            // While gameManager still counts attacks, the enemy wounds the hero and the count
            // drops by one per hit; at zero the hero kills the enemy instead.
            if (gameManager.NUMBER_OF_ATACKS != 0)
            {
                HurtAnmation();
                particleController.Wounded();
                // The penalty doubles for the energy and both statuses. Example: a pawn at enemy
                // level 1 with no acid bonus gives -6, or -12 when energy powered.
                if (enemyFigure.poweredStatus == Powered.none)
                {
                    enemyFigure.Execute(DeactivateStatus.playerWasWounded);
                    damageAmount = -DIC_DamagePenalty[defeatedFigure];
                    if(!retreat)
                    {
                        // Outside retreat the loss goes through CreateFloatingScore, which also
                        // lowers energy; in retreat only the shield drops.
                        CreateFloatingScore(damageAmount, mainCam.WorldToScreenPoint(transform.position));
                    }
                    else
                    {
                        targetsController.ChangeShildLevel(damageAmount);
                    }
                }
                else if (enemyFigure.poweredStatus == Powered.energy)
                {
                    damageAmount = -DIC_DamagePenalty[defeatedFigure]*2;
                    // In retreat an energy-powered enemy is not executed here; only the shield is
                    // reduced.
                    if(!retreat)
                    {
                        enemyFigure.Execute(DeactivateStatus.playerWasWounded);
                        CreateFloatingScore(damageAmount, mainCam.WorldToScreenPoint(transform.position));
                    }
                    else
                    {
                        targetsController.ChangeShildLevel(damageAmount);
                    }
                }
                else if (enemyFigure.poweredStatus == Powered.flith)
                {
                    // Flith-powered enemies cost energy even in retreat, as no retreat check is
                    // made.
                    damageAmount = -DIC_DamagePenalty[defeatedFigure];
                    enemyFigure.Execute(DeactivateStatus.playerReciveFlith);
                    CreateFloatingScore(damageAmount, mainCam.WorldToScreenPoint(transform.position));
                }
                else if (enemyFigure.poweredStatus == Powered.both)
                {
                    damageAmount = -DIC_DamagePenalty[defeatedFigure] * 2;
                    enemyFigure.Execute(DeactivateStatus.playerReciveFlith);
                    CreateFloatingScore(damageAmount, mainCam.WorldToScreenPoint(transform.position));
                }


                // Observer hears of the hit in every branch, retreat included.
                Observer.OnRecieveAttack(damageAmount);
                gameManager.DecreaseNumberOfAttacks();
            }
            else
            {
                AudioRepository.PlaySound("Kill");
                enemyFigure.Execute(DeactivateStatus.killedByPlayer);

                // With rage active the hero keeps its figure; only a queen, a king and the warlock
                // boss with index 3 have extra effects.
                if (rageController.RAGE)
                {
                    rageController.DecreaseRage();
                    if (defeatedFigure == Figure.Qween)
                    {
                        ReductionFromQween();
                    }
                    else if (defeatedFigure == Figure.King)
                    {
                        ReductionFromKing();
                    }
                    else if (defeatedFigure == Figure.Warlock && other.GetComponent<Warlock>().BOSS_INDEX == 3)
                    {
                        Debug.Log("Фиолетовый босс пал");
                        bossSpamer.RemoveOneBlockator();
                    }
                    
                }
                else
                {
                    // Without rage the hero takes the shape of a defeated queen, knight, bishop or
                    // rook, while kings and pawns leave it unchanged. Killing a queen while
                    // already a queen still runs the queen effects.
                    if (defeatedFigure != player.FIGURE)
                    {
                        switch (defeatedFigure)
                        {
                            case Figure.Qween:
                                player.FIGURE = defeatedFigure;
                                ReductionFromQween();
                                break;
                            case Figure.King:
                                ReductionFromKing();
                                break;
                            case Figure.Pawn:
                                break;
                            case Figure.Knight:
                            case Figure.Bishop:
                            case Figure.Rook:
                                player.FIGURE = defeatedFigure;
                                break;
                            case Figure.Warlock:
                                if (other.GetComponent<Warlock>().BOSS_INDEX == 3)
                                {
                                    bossSpamer.RemoveOneBlockator();
                                }
                                break;
                        }
                    }
                    else if (defeatedFigure == Figure.Qween)
                    {
                        ReductionFromQween();
                    }
                }
                
                if(!retreat)
                {
                    // currentSpecial must have been set through CURRENT_SPECIAL before the first
                    // kill outside retreat. Example: a rook with V_MULT 2 passes 6.
                    currentSpecial.EnemyFigureKilled(DIC_DestructionRewards[defeatedFigure] * vampirismController.V_MULT, mainCam.WorldToScreenPoint(transform.position), enemyFigure);
                }
                else
                {
                    targetsController.ChangeShildLevel(DIC_DestructionRewards[defeatedFigure]);
                    particleController.Replenish();
                    AudioRepository.PlaySound("TrapAbsorbtion");
                }

                Observer.OnEnemyKilledByPlayer(defeatedFigure);
            }
        }
        else if (other.gameObject.CompareTag("PowerUp"))
        {
            absorber.AbsorbPowerUp(other.gameObject, transform, AbsorberType.player);
        }
        else if(other.gameObject.CompareTag("PunisherProjectileHealth"))
        {
            HurtAnmation();
            // Doubles the meteorite cost: -20 by default, -200 after IncreasePunishLevel.
            damageAmount = healthLostFromMeteorite * 2;
            CreateFloatingScore(damageAmount, mainCam.WorldToScreenPoint(transform.position));
            Observer.OnRecieveAttack(damageAmount);
            CameraShake();
        }
        else if (other.gameObject.CompareTag("PunisherProjectileCorruption"))
        {
            HurtAnmation();
            // Costs the single meteorite amount and also calls ChangeFilth with Trappo.
            damageAmount = healthLostFromMeteorite;
            CreateFloatingScore(damageAmount, mainCam.WorldToScreenPoint(transform.position));
            gameManager.ChangeFilth(Figure.Trappo, false);
            Observer.OnRecieveAttack(damageAmount);
            CameraShake();
        }
        else if (other.gameObject.CompareTag("TrapEnergy"))
        {
            EntrapmentReduction(other, healthDecreaseForEnergyTrap, WeaponType.poisonTrap);
        }
        else if (other.gameObject.CompareTag("TrapFlith"))
        {
            // The flith trap passes 0, so no floating score is made and energy stays unchanged; it
            // calls ChangeFilth instead.
            EntrapmentReduction(other, 0, WeaponType.corruptionTrap);
            gameManager.ChangeFilth(Figure.Trappo, false);
        }
        else if (other.gameObject.CompareTag("TrapSpike"))            
        {
            EntrapmentReduction(other, healthDecreaseForSpikeTrap, WeaponType.spikeTrap);
        }
        else if(other.gameObject.CompareTag("Postulate"))
        {
            absorber.AbsorbPostulate(other.gameObject, transform, AbsorberType.player);
        }
        else if (other.gameObject.CompareTag("Thief"))
        {
            other.gameObject.GetComponent<ThiefSensor>().GloryStealing();
        }
        else if (other.CompareTag("Hostage"))
        {
            // A hostage gives a fixed 50 glory points rather than energy and counts as a kill for
            // Observer.
            targetsController.AddSomeGloryPoints(50);
            flithTextSpamer.DysplayFlithText("+" + 50.ToString());
            other.gameObject.GetComponent<EnemyFigure>().Execute(DeactivateStatus.disappear);
            Observer.OnEnemyKilledByPlayer(Figure.Hostage);
            AudioRepository.AgreedSound();
        }
        else if (other.gameObject.CompareTag("Ghost"))
        {
            absorber.AbsorbPowerUp(other.gameObject, transform, AbsorberType.player);
        }
        else if (other.gameObject.CompareTag("Key"))
        {
            absorber.AbsorbPowerUp(other.gameObject, transform, AbsorberType.player);
        }
        else if (other.gameObject.CompareTag("Chest"))
        {
            absorber.AbsorbPowerUp(other.gameObject, transform, AbsorberType.player);
        }
        else if (other.gameObject.CompareTag("SpearMill"))
        {
            // The spear mill and a projectile cost a flat 10 energy regardless of retreat; only
            // the projectile plays the pain trigger.
            damageAmount = -10;
            CreateFloatingScore(damageAmount, mainCam.WorldToScreenPoint(transform.position));
            Observer.OnRecieveAttack(damageAmount);
        }
        else if(other.CompareTag("Projectile"))
        {
            HurtAnmation();
            damageAmount = -10;
            CreateFloatingScore(damageAmount, mainCam.WorldToScreenPoint(transform.position));
            Observer.OnRecieveAttack(damageAmount);
        }
        else if(other.CompareTag("Button"))
        {
            // Set while standing on the button; OnTriggerExit calls ButtonLeaving when the hero
            // steps off.
            simpleSpawner.BUTTON_ENTERED = true;
        }
        else if(other.CompareTag("Sanctuary"))
        {
            ReactToPillar(other);
        }
    }

    /// <summary>
    /// The pillar's reaction is queued on HeroFinishedMovement, so it runs only when Player
    /// finishes the move; the aura is kept for OnTriggerExit.
    /// </summary>
    private void ReactToPillar(Collider other)
    {
        touchedBlessingAura = other.gameObject.GetComponent<BlessingAura>();
        touchedBlessingAura.TouchPillar();
        switch (touchedBlessingAura.PYLLAR_TYPE)
        {
            case PillarType.Sanctuary:
                Observer.HeroFinishedMovement.AddListener(simpleSpawner.GiveOptionChooseNewBlessing);
                break;
            case PillarType.Healer:
                Observer.HeroFinishedMovement.AddListener(ReactToHealerPillar);
                break;
            case PillarType.Cleaner:
                Observer.HeroFinishedMovement.AddListener(ReactToCleanerPillar);
                break;
            case PillarType.Lava:
                Observer.HeroFinishedMovement.AddListener(ReactToLavaPillar);
                break;
            default:
                Debug.Log("Такого не должно быть!");
                break;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Button"))
        {
            simpleSpawner.ButtonLeaving();
        }
        else if (other.CompareTag("Sanctuary"))
        {
            // Uses the last touched aura and drops every queued reaction, so leaving a pillar
            // before the move ends cancels its effect.
            touchedBlessingAura.PutToSleepPillar();
            Observer.HeroFinishedMovement.RemoveAllListeners();
        }
    }
    #endregion Start, OnTrigger

    public void CameraShake()
    {
        cameraMoverSimple.EarthShake();
    }
    public void HurtAnmation()
    {
        if (animator != null)
        {
            animator.SetTrigger("Pain");
        }
    }
    /// <summary>
    /// The trap object is destroyed after its effect is started; energy changes only through the
    /// floating score, which is skipped for a zero cost.
    /// </summary>
    private void EntrapmentReduction(Collider other, int health, WeaponType type)
    {
        AudioRepository.PlaySound("FallInTrap");
        Observer.OnRecieveAttack(health);
        bandolier.ShowCard(spawnCardSourceTransfom.position, 1, type);
        simpleSpawner.RemoveBonus(other.gameObject);
        simpleSpawner.DecreaseTrapsNubmer();
        other.GetComponent<TrapEffectManager>().ActivateTrap();
        Destroy(other.gameObject);
        if(!retreat)
        {
            if (health != 0)
                CreateFloatingScore(health, mainCam.WorldToScreenPoint(transform.position));
        }
        else
        {
            print("Происходит НЕВОЗМОЖНОЕ!");
            targetsController.ChangeShildLevel(-10);
        }
    }

    /// <summary>
    /// Outside retreat a king kill shows a column card and notifies Observer; the column topple is
    /// tried either way.
    /// </summary>
    private void ReductionFromKing()
    {
        if (!Store.RETREAT)
        {
            ShowColumnCard();
            Observer.OnHeroKilledKing();
        }
        StartTowersFallBecauseKing();
    }

    private void ReductionFromQween()
    {
        if (!Store.RETREAT)
        {
            ShowColumnCard();
        }
        // QweenDown receives revilationsNumber, and then the Observer total is displayed.
        Observer.QweenDown(revilationsNumber);
        reflector.DysplayRevelations(Observer.CURRENT_REVILATIONS);
        StartTowersFallBecauseQween();
    }
    public void ShowColumnCard()
    {
        bandolier.ShowCard(spawnCardSourceTransfom.position, 1, WeaponType.columns);
    }
    /// <summary>
    /// A king topples only the column side where the hero stands: XPOS up to 3 is the left side,
    /// above 3 the right. Example: at XPOS 2 with only right columns, nothing falls.
    /// </summary>
    private void StartTowersFallBecauseKing()
    {
        if (columnFactory.LEFT_COLUMN_COUNT > 0 && player.XPOS <= 3)
        {
            columnFactory.OverTurnColumns(0);
            OverTurn();
        }
        else if (columnFactory.RIGHT_COLUMN_COUNT > 0 && player.XPOS > 3)
        {
            columnFactory.OverTurnColumns(1);
            OverTurn();
        }
    }
    /// <summary>
    /// A queen topples both sides (argument 2) if either side still has a column.
    /// </summary>
    public void StartTowersFallBecauseQween()
    {
        if (columnFactory.LEFT_COLUMN_COUNT > 0 || columnFactory.RIGHT_COLUMN_COUNT > 0)
        {
            columnFactory.OverTurnColumns(2);
            OverTurn();
        }
    }
    /// <summary>
    /// Marks towers as falling for 2.8 s through an Invoke by name; Player reads TOWERS_FALL at the
    /// end of a move to wait 3 s before AfterMove.
    /// </summary>
    private void OverTurn()
    {
        towersFall = true;
        Invoke("TowersNotFall", 2.8f);
    }
    private void TowersNotFall()
    {
        towersFall = false;
    }

    /// <summary>
    /// Energy changes first. Prefab 0 is used for zero or gains and shows a plus sign, prefab 1 for
    /// losses. The score flies from the given screen point through the two transit points.
    /// </summary>
    public void CreateFloatingScore(int n, Vector2 startFlyPosition)
    {
        ChangeEnergy(n);
        GameObject newFloatingScore; string sign;
        if (n >= 0)
        {
            newFloatingScore = Instantiate(prefabFloatingScores[0]);
            sign = "+" + n.ToString();
        }
        else
        {
            newFloatingScore = Instantiate(prefabFloatingScores[1]);
            sign = n.ToString();
        }
        newFloatingScore.transform.SetParent(canvas);
        newFloatingScore.GetComponent<FloatingScore>().Init(sign, new Vector2[] { startFlyPosition, transitPointsTransform[0].position, transitPointsTransform[1].position }, utils, this);
    }

    /// <summary>
    /// Ignored once the game has ended. Example: 10 energy and n = -12 gives -2; with a second
    /// chance it becomes 75 and the chance is spent, otherwise the game ends at 0. Gains cap at
    /// 200, so 190 + 30 stays 200.
    /// </summary>
    private void ChangeEnergy(int n)
    {
        if (gameManager.GameEnded)
        {
            return;
        }
        else
        {
            energy += n;
            if (energy <= 0)
            {
                if (gameManager.SECOND_CHANCE)
                {
                    gameManager.SECOND_CHANCE = false;
                    energy = 75;
                }
                else
                {
                    gameManager.EndGameActivity();
                    energy = 0;
                }
            }
            else if (energy > 200)
            {
                energy = 200;
            }
        }
    }
    public void DysplayEnergy()
    {
        reflector.DysplayEnergy(energy);
    }
    public int ENERGY { get { return energy; } }
    protected void SetDangerLevel()
    {
        // Kings cost 20 until ResetDamageFromKings changes it, the warlock always 20; the other
        // figures depend on the enemy level plus the acid bonus.
        DIC_DamagePenalty = new Dictionary<Figure, int> { { Figure.King, 20 }, { Figure.Warlock, 20 } };
        // Levels outside 0..2 leave only the king and warlock entries.
        switch (Store.ENEMY_LEVEL)
        {
            case 0:
                // Example: a level-0 pawn with an acid bonus of 2 costs 7.
                DIC_DamagePenalty[Figure.Pawn] = 5 + SturmModificator.ACID_DAMAGE;
                DIC_DamagePenalty[Figure.Knight] = 3 + SturmModificator.ACID_DAMAGE;
                DIC_DamagePenalty[Figure.Bishop] = 2 + SturmModificator.ACID_DAMAGE;
                DIC_DamagePenalty[Figure.Rook] = 2 + SturmModificator.ACID_DAMAGE;
                DIC_DamagePenalty[Figure.Qween] = 1 + SturmModificator.ACID_DAMAGE;
                break;
            case 1:
                DIC_DamagePenalty[Figure.Pawn] = 6 + SturmModificator.ACID_DAMAGE;
                DIC_DamagePenalty[Figure.Knight] = 4 + SturmModificator.ACID_DAMAGE;
                DIC_DamagePenalty[Figure.Bishop] = 3 + SturmModificator.ACID_DAMAGE;
                DIC_DamagePenalty[Figure.Rook] = 3 + SturmModificator.ACID_DAMAGE;
                DIC_DamagePenalty[Figure.Qween] = 2 + SturmModificator.ACID_DAMAGE;
                break;
            case 2:
                DIC_DamagePenalty[Figure.Pawn] = 7 + SturmModificator.ACID_DAMAGE;
                DIC_DamagePenalty[Figure.Knight] = 5 + SturmModificator.ACID_DAMAGE;
                DIC_DamagePenalty[Figure.Bishop] = 4 + SturmModificator.ACID_DAMAGE;
                DIC_DamagePenalty[Figure.Rook] = 4 + SturmModificator.ACID_DAMAGE;
                DIC_DamagePenalty[Figure.Qween] = 3 + SturmModificator.ACID_DAMAGE;
                break;
        }
    }

    /// <summary>
    /// Replaces the king penalty used for later hits.
    /// </summary>
    public void ResetDamageFromKings(int damageAmount)
    {   
        DIC_DamagePenalty[Figure.King] = damageAmount;
    }
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so death animation 1, 2 or 3 is chosen, and
    /// alreadyFall stops it playing twice. Without an animator, or on a later call, the end-game
    /// effects run with 0.
    /// </summary>
    public void HeroDead()
    {
        if (animator != null && alreadyFall == false)
        {
            int deathType = Random.Range(1,4);
            animator.SetInteger("Death", deathType);
            alreadyFall = true;
            Invoke("LateDropSound", 1f);
        }
        else
        {
            GetComponent<EffectorEndGame>().EndGameEffects(selected, 0, false);
        }
    }

    protected void LateDropSound()
    {
        AudioRepository.PlaySound("BodyDrop");
    }

    /// <summary>
    /// With an animator this only sets NonCombat; otherwise the end-game effects run with 1.
    /// </summary>
    public void HeroWin()
    {
        if (animator != null)
        {
            animator.SetBool("NonCombat", true);
        }
        else
        {
            GetComponent<EffectorEndGame>().EndGameEffects(selected, 1, false);
        }
    }

    public void IncreasePunishLevel()
    {
        healthLostFromMeteorite = -100;
    }

    /// <summary>
    /// Queued by ReactToPillar; lava costs 20 energy once the move ends.
    /// </summary>
    private void ReactToLavaPillar()
    {
        CreateFloatingScore(-20, mainCam.WorldToScreenPoint(transform.position));
        HurtAnmation();
        particleController.Wounded();
        AudioRepository.HurtSound();
    }

    /// <summary>
    /// A healer pillar gives 30 energy and calls ChangeFilth with false.
    /// </summary>
    private void ReactToHealerPillar()
    {
        CreateFloatingScore(30, mainCam.WorldToScreenPoint(transform.position));
        gameManager.ChangeFilth(Figure.Pillar, false);
        particleController.HEAL_SHOW = true;
        particleController.EndTurnParticleShow();
        AudioRepository.PlaySound("Summon");
    }
    /// <summary>
    /// A cleaner pillar costs 30 energy and calls ChangeFilth with true.
    /// </summary>
    private void ReactToCleanerPillar()
    {
        CreateFloatingScore(-30, mainCam.WorldToScreenPoint(transform.position));
        gameManager.ChangeFilth(Figure.Pillar, true);
        HurtAnmation();
        particleController.Wounded();
        AudioRepository.HurtSound();
    }
}
