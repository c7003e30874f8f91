/*
 * Turns a chosen bandolier slot into a game action. Number keys 1–6 in Update, or
 * PressWeaponButton from the UI, ask bandolier.UseWeapon for a WeaponType, and Execute dispatches
 * it to rockets, deck-level spawner calls or an ability controller on controllersCarrier. Most
 * actions end the player's turn through AdditionalReduction. Timed ones also schedule
 * GiveTurnToPlayer with Invoke to hand the move back. Rockets come from a pool: Start prefills it,
 * SendRocket takes the front entry and grows the pool when it is empty, DeactivateRocket puts a
 * rocket back, and ExplodeRocket fans one rocket out into several in random directions.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayerWeapon : MonoBehaviour
{

    [SerializeField] private GameObject prefabRocket = null;

    [SerializeField] private GameObject grenadeIndicator = null;
    [SerializeField] private GameObject respectIndicator = null;
    [SerializeField] private GameObject purifyGo = null;
    /// <summary>
    /// Decides which WeaponType a slot yields and holds the PURIFY_READY flag used by
    /// SendPurifyWall.
    /// </summary>
    [SerializeField] private Bandolier bandolier = null;

    [SerializeField] private Transform spawnCardSourceTransfom = null;

    /// <summary>
    /// Player on the same GameObject; supplies the XPOS column and receives the GRENADIER and
    /// RESPECTFUL flags.
    /// </summary>
    private Player player;

    [Tooltip("Доска носитель самых основных скриптов")]
    [SerializeField] private GameObject deckGO = null;
    private GameManager gameManager;
    private SimpleSpawner simpleSpawner;
    private TargetsController targetsController;

    [Header("Блок связанный с разнообразными способнстями")]

    [Tooltip("Шаровая молния срабатывает простой активацией контроллера")]
    [SerializeField] private GameObject ballLightning = null;

    [Tooltip("Ссылка на носитель основных Боевых контроллеров")]
    [SerializeField] private GameObject controllersCarrier = null;

    private TauntController tauntController;
    private TransmuteController transmuteController;
    private VampirismController vampirismController;
    private LavaController lavaController;
    private ShiftController shiftController;
    private RageController rageController;
    private TeleportController teleportController;
    private SupportSpawner supportSpawner;
    private MeteorStorm meteorStorm;
    private MosesController mosesController;
    private PrivateOHara privateOHara;
    private RaysController raysController;
    private BossSpamer bossSpamer;

    /// <summary>
    /// Pool of inactive rockets. Index 0 is always the next one launched, and new or returned
    /// rockets are appended at the end.
    /// </summary>
    private List<Rocket> sleepingRocketScripts;

    [Tooltip("Якорь для ракет, чтобы не засорять иерархию")]
    [SerializeField] private Transform anchor = null;

    /// <summary>
    /// Keyboard shots pass this as both ref Color arguments of UseWeapon; nothing in this class
    /// reads what comes back.
    /// </summary>
    private Color notUsedColor;
    private bool magicArrowBonus;
    private bool tripleArrowBonus;
    /// <summary>
    /// How many of the six non-forward directions AvaiableDirections removes for a jericho burst.
    /// With 4 removed, two remain plus forward, so three rockets; with 3 removed, three remain plus
    /// forward, so four rockets.
    /// </summary>
    private int jerichoRocketsLimiter = 4;

    /// <summary>
    /// Rotation for each direction vector. ExplodeRocket looks up every vector AvaiableDirections
    /// returns, so each of those must be a key here. Dictionary lookup uses exact Vector3 equality.
    /// </summary>
    readonly Dictionary<Vector3, Vector3> rocketDirectionRotation = new Dictionary<Vector3, Vector3>()
    {
        { new Vector3(0,0,2), new Vector3(90,0,0) },
        { new Vector3(2,0,2), new Vector3(90,45,0) },
        { new Vector3(-2,0,2), new Vector3(90,-45,0) },
        { new Vector3(-2,0,0), new Vector3(90,-90,0) },
        { new Vector3(2,0,0), new Vector3(90,90,0) },
        { new Vector3(-2,0,-2), new Vector3(90,-135,0) },
        { new Vector3(2,0,-2), new Vector3(90,135,0) }
    };

    private void Start()
    {
        // Deck components must exist before any attack, since Execute and AtackPossible use them
        // without null checks.
        gameManager = deckGO.GetComponent<GameManager>();
        simpleSpawner = deckGO.GetComponent<SimpleSpawner>();
        targetsController = deckGO.GetComponent<TargetsController>();

        transmuteController = controllersCarrier.GetComponent<TransmuteController>();
        tauntController = controllersCarrier.GetComponent<TauntController>();
        vampirismController = controllersCarrier.GetComponent<VampirismController>();
        lavaController = controllersCarrier.GetComponent<LavaController>();
        shiftController = controllersCarrier.GetComponent<ShiftController>();
        rageController = controllersCarrier.GetComponent<RageController>();
        teleportController = controllersCarrier.GetComponent<TeleportController>();
        supportSpawner = controllersCarrier.GetComponent<SupportSpawner>();
        meteorStorm = controllersCarrier.GetComponent<MeteorStorm>();
        mosesController = controllersCarrier.GetComponent<MosesController>();
        privateOHara = controllersCarrier.GetComponent<PrivateOHara>();
        raysController = controllersCarrier.GetComponent<RaysController>();
        bossSpamer = controllersCarrier.GetComponent<BossSpamer>();

        player = GetComponent<Player>();

        // Prefills fifteen rockets so ordinary shots reuse instances instead of instantiating each
        // time.
        sleepingRocketScripts = new List<Rocket>();
        for (int i = 0; i < 15; i++)
        {
            CreateSleepingRocket();
        }

        // Only one of these three bonuses can be set, chosen by the active figure set.
        if(Store.FIGURE_SET_INDEX == 1) // magic arrow
        {
            magicArrowBonus = true;
        }
        else if(Store.FIGURE_SET_INDEX == 14) // triple arrow
        {
            tripleArrowBonus = true;
        }
        else if(Store.FIGURE_SET_INDEX == 9) // jericho
        {
            jerichoRocketsLimiter = 3;
        }
    }

    /// <summary>
    /// Spawns at height 7, is parented under anchor, and is disabled only after DStart has received
    /// this component and the rocket has joined the pool.
    /// </summary>
    private void CreateSleepingRocket()
    {
        var go = Instantiate(prefabRocket, new Vector3(0,7f,0), Quaternion.identity);
        go.transform.SetParent(anchor);
        var rocT = go.GetComponent<Rocket>();
        rocT.DStart(this);
        sleepingRocketScripts.Add(rocT);
        go.SetActive(false);
    }

    /// <summary>
    /// Keys 1–6 map to slots 0–5. The else-if chain handles at most one slot per frame.
    /// AtackPossible runs first, so UseWeapon is not called at all while attacking is blocked.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1) && AtackPossible(0))
        {
            Execute(bandolier.UseWeapon(0, ref notUsedColor, ref notUsedColor));

        }
        else if (Input.GetKeyDown(KeyCode.Alpha2) && AtackPossible(1))
        {
            Execute(bandolier.UseWeapon(1, ref notUsedColor, ref notUsedColor));

        }
        else if (Input.GetKeyDown(KeyCode.Alpha3) && AtackPossible(2))
        {
            Execute(bandolier.UseWeapon(2, ref notUsedColor, ref notUsedColor));

        }
        else if (Input.GetKeyDown(KeyCode.Alpha4) && AtackPossible(3))
        {
            Execute(bandolier.UseWeapon(3, ref notUsedColor, ref notUsedColor));

        }
        else if (Input.GetKeyDown(KeyCode.Alpha5) && AtackPossible(4))
        {
            Execute(bandolier.UseWeapon(4, ref notUsedColor, ref notUsedColor));

        }
        else if (Input.GetKeyDown(KeyCode.Alpha6) && AtackPossible(5))
        {
            Execute(bandolier.UseWeapon(5, ref notUsedColor, ref notUsedColor));
        }
    }

    /// <summary>
    /// Slots with index at or below SILENCE_INDEX are blocked. For example, SILENCE_INDEX 1 blocks
    /// slots 0 and 1 (keys 1 and 2) and leaves slots 2–5; a negative value blocks none.
    /// </summary>
    private bool AtackPossible(int n)
    {
        if (!gameManager.CAN_ATACK || bossSpamer.SILENCE_INDEX >= n)
            return false;
        return true;
    }

    private void Execute(WeaponType wt)
    {
        switch (wt)
        {
            // Single rocket: always penetrates, and explodes only with the magic-arrow bonus; the
            // turn returns after 1.5 s.
            case WeaponType.rocket:
                Reduction(1.5f);
                SendRocket(new Vector3(0, 0, 2), new Vector3(90, 0, 0), transform.position, true, magicArrowBonus);
                break;
            // Forward plus both forward diagonals; all three explode only with the triple-arrow
            // bonus.
            case WeaponType.threeRocket:
                Reduction(1.5f);
                SendRocket(new Vector3(0, 0, 2), new Vector3(90, 0, 0), transform.position, true, tripleArrowBonus);
                SendRocket(new Vector3(2, 0, 2), new Vector3(90, 45, 0), transform.position, true, tripleArrowBonus);
                SendRocket(new Vector3(-2, 0, 2), new Vector3(90, -45, 0), transform.position, true, tripleArrowBonus);
                break;
            case WeaponType.starfall:
                Reduction(2f);
                meteorStorm.Drop();
                break;
            // Jericho rocket never penetrates but always explodes, so it starts a burst through
            // ExplodeRocket.
            case WeaponType.jericho:
                Reduction(2f);
                SendRocket(new Vector3(0, 0, 2), new Vector3(90, 0, 0), transform.position, false, true);
                break;
            // Longest delay (5.5 s). Spawns one support minion for every column except the
            // player's own.
            case WeaponType.support:
                Reduction(5.5f);
                simpleSpawner.InterActWithColliders(true);
                supportSpawner.CallMinions(CreateSupportArray(player.XPOS));
                break;
            // Rage, grenade and respect only clear CAN_ATACK. They skip RemoveTank and
            // StopBlinking and schedule no GiveTurnToPlayer here.
            case WeaponType.rage:
                gameManager.CAN_ATACK = false;
                rageController.ActivateRage();
                break;
            case WeaponType.grenade:
                gameManager.CAN_ATACK = false;
                player.GRENADIER = true;
                grenadeIndicator.SetActive(true);
                break;
            case WeaponType.respect:
                gameManager.CAN_ATACK = false;
                player.RESPECTFUL = true;
                respectIndicator.SetActive(true);
                break;
            // Curse only works when the enemy grid holds at least one figure. Otherwise a laugh
            // plays, and since CAN_ATACK is untouched the player may act again.
            case WeaponType.curse:
                if (AnyFigureExist())
                {
                    AdditionalReduction();
                    gameManager.CURSE_READY = true;
                }
                else
                {
                    AudioRepository.PlaySound("Laughter");
                }
                break;
            // Vampirism calls no reduction here, so the turn state is left unchanged.
            case WeaponType.vampirism:
                vampirismController.Activate();
                break;
            // SummonLava reports a distance through out, and that value becomes the delay in
            // seconds before the turn returns.
            case WeaponType.lava:
                lavaController.SummonLava(player.XPOS, out var dist);
                Reduction(dist);
                break;
            // From here on each case ends the turn without scheduling GiveTurnToPlayer.
            case WeaponType.shift:
                AdditionalReduction();
                shiftController.DisplayShiftButtons(true);
                break;
            case WeaponType.teleport:
                AdditionalReduction();
                teleportController.StartTeleport(transform.position);
                break;
            case WeaponType.lightBall:
                AdditionalReduction();
                simpleSpawner.InterActWithColliders(true);
                ballLightning.SetActive(true);
                break;
            case WeaponType.taunt:
                AdditionalReduction();
                tauntController.Taunt();
                break;
            case WeaponType.transmute:
                AdditionalReduction();
                transmuteController.Transmute();
                break;
            case WeaponType.moses:
                AdditionalReduction();
                mosesController.Activate();
                break;
            case WeaponType.oHara:
                AdditionalReduction();
                privateOHara.ActivateExplode();
                break;
            case WeaponType.rays:
                simpleSpawner.InterActWithColliders(true);
                AdditionalReduction();
                raysController.PrepeareRays();
                break;
        }
    }

    /// <summary>
    /// Scans the whole two-dimensional enemy grid and returns at the first non-null cell. An empty
    /// or zero-sized grid gives false.
    /// </summary>
    private bool AnyFigureExist()
    {
        for(int i = 0; i < simpleSpawner.ENEMY_FIGURES.GetLength(0); i++)
        {
            for(int j = 0; j < simpleSpawner.ENEMY_FIGURES.GetLength(1); j++)
            {
                if (simpleSpawner.ENEMY_FIGURES[i, j] != null)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Ends the turn now and returns it after t seconds. Invoke finds GiveTurnToPlayer by its
    /// string name, so renaming that method breaks this without a compile error.
    /// </summary>
    private void Reduction(float t)
    {
        AdditionalReduction();
        Invoke("GiveTurnToPlayer", t);
    }

    /// <summary>
    /// Removes the tank, stops blinking and blocks further attacks; callers that also need the turn
    /// back use Reduction instead.
    /// </summary>
    private void AdditionalReduction()
    {
        gameManager.RemoveTank();
        gameManager.StopBlinking();
        gameManager.CAN_ATACK = false;
    }

    /// <summary>
    /// Purify is fired directly rather than through UseWeapon. It runs only when attacking is
    /// allowed and PURIFY_READY is set, and the flag is cleared after use.
    /// </summary>
    public void SendPurifyWall()
    {
        if (gameManager.CAN_ATACK && bandolier.PURIFY_READY)
        {
            bandolier.ShowCard(spawnCardSourceTransfom.position, 1, WeaponType.purify);
            Reduction(2f);
            simpleSpawner.ReduceComplexity(3);
            simpleSpawner.InterActWithColliders(true);
            purifyGo.SetActive(true);
            Observer.OnBonusUsed(WeaponType.purify);
            bossSpamer.RemoveAllBlockators();
            bandolier.PURIFY_READY = false;
        }
    }

    /// <summary>
    /// When the pool is empty, exactly one rocket is created first, so a launch never fails for
    /// lack of an instance.
    /// </summary>
    private void SendRocket(Vector3 direction, Vector3 rotation, Vector3 pos, bool canPenetrate = false,
                                                                                bool canExplode = false)
    {
        if(sleepingRocketScripts.Count > 0)
        {
            WakeAndUseFreeRocket(direction, rotation, pos, canPenetrate, canExplode);
        }
        else
        {
            CreateSleepingRocket();
            WakeAndUseFreeRocket(direction, rotation, pos, canPenetrate, canExplode);
        }
    }

    /// <summary>
    /// The rocket is positioned before it is activated, configured by DelayedStart, then removed
    /// from the pool so the same instance cannot be launched again while in flight.
    /// </summary>
    private void WakeAndUseFreeRocket(Vector3 direction, Vector3 rotation, Vector3 pos, bool canPenetrate, bool canExplode)
    {
        sleepingRocketScripts[0].gameObject.transform.position = UpALittlle(pos);
        sleepingRocketScripts[0].gameObject.SetActive(true);
        sleepingRocketScripts[0].DelayedStart(direction, rotation, canPenetrate, canExplode);
        AudioRepository.PlaySound("RocketLaunch");
        sleepingRocketScripts.RemoveAt(0);
    }

    /// <summary>
    /// Raises the launch point by 0.5 on y; the local variable name marks it as an offset from the
    /// floor.
    /// </summary>
    private Vector3 UpALittlle(Vector3 pos)
    {
        var antiFloor = pos;
        antiFloor.y += 0.5f;
        return antiFloor;
    }

    private void GiveTurnToPlayer()
    {
        gameManager.GiveMoveToPlayer();
    }

    /// <summary>
    /// Jericho children explode again but do not penetrate, so a jericho burst can chain.
    /// Non-jericho children penetrate but never explode, which ends the chain after one burst.
    /// </summary>
    public void ExplodeRocket(Vector3 pos, bool jericho)
    {
        var availableDirections = AvaiableDirections(jericho);
        if (jericho)
        {
            foreach (var vec in availableDirections)
            {
                SendRocket(vec, rocketDirectionRotation[vec], pos, false, true);
            }
        }
        else
        {
            foreach (var vec in availableDirections)
            {
                SendRocket(vec, rocketDirectionRotation[vec], pos, true, false);
            }
        }
    }

    /// <summary>
    /// Scratch random index shared by both removal loops in AvaiableDirections.
    /// </summary>
    int n; // рандом
    /// <summary>
    /// Builds a fresh list of the six non-forward directions on each call, so removals never carry
    /// over. A non-jericho burst removes 2 at random and leaves 4 rockets. A jericho burst removes
    /// jerichoRocketsLimiter and then adds straight forward.
    /// </summary>
    private List<Vector3> AvaiableDirections(bool jericho)
    {
        List<Vector3> allDirections = new List<Vector3>
        {
            new Vector3(2, 0, 2),
            new Vector3(-2, 0, 2),
            new Vector3(-2, 0, 0),
            new Vector3(2, 0, 0),
            new Vector3(-2, 0, -2),
            new Vector3(2, 0, -2)
        };

        if (!jericho)
        {
            for (int i = 0; i < 2; i++)
            {
                n = UnityEngine.Random.Range(0, allDirections.Count);
                allDirections.RemoveAt(n);
            }
        }
        else
        {
            for (int i = 0; i < jerichoRocketsLimiter; i++)
            {
                n = UnityEngine.Random.Range(0, allDirections.Count);
                allDirections.RemoveAt(n);
            }
            allDirections.Add(new Vector3(0, 0, 2));
        }
        return allDirections;
    }

    /// <summary>
    /// Appends the rocket to the back of the pool, so it is reused only after the older idle
    /// rockets.
    /// </summary>
    public void DeactivateRocket(Rocket rGoScript)
    {
        sleepingRocketScripts.Add(rGoScript); // не ховаю в очередь, потому что ракеты не видны спящими
    }

    /// <summary>
    /// Builds an x coordinate for every column 0–7 except x. For x = 3 this gives -3, -1.9, -0.8,
    /// 1.4, 2.5, 3.6 and 4.7. An x outside 0–7 yields all eight values.
    /// </summary>
    private List<float> CreateSupportArray(int x)
    {
        List<float> l = new List<float>();
        for(int i = 0; i < 8; i++)
        {
            if(i != x)
            {
                l.Add(-3 + i * 1.1f);
            }
        }
        return l;
    }

    /// <summary>
    /// Checks only CAN_ATACK and passes the button's colours by ref so UseWeapon can write to them.
    /// </summary>
    public void PressWeaponButton(int n, ref Color basicColor, ref Color highlitedColor)
    {
        if (!gameManager.CAN_ATACK)
            return;
        Execute(bandolier.UseWeapon(n, ref basicColor, ref highlitedColor));
    }
}
