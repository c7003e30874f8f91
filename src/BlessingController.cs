/*
 * Manages the single active blessing and the random placement of pillars. DelayedStart caches
 * components, counts traversed lines through Observer, picks the pillar limiters and opens the
 * blessing menu after five seconds. ActivateBlessing subscribes a handler or sets a flag elsewhere
 * for the chosen WeaponType. DeactivateBlessing undoes whatever currentBlessing set and then
 * activates the new choice, so one blessing is in effect at a time. CanCreateSanctuary spaces
 * pillars by traversedLines and rolls which prefab to return. Registered auras are toggled
 * together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BlessingController : MonoBehaviour
{
    [Tooltip("Указать ссылку на Героя")]
    [SerializeField] private GameObject playerGo;
    [Tooltip("Указать ссылки на префабы СТОЛПОВ разных видов")]
    [SerializeField] protected GameObject[] pillarPrefabs;
    [SerializeField] private Bandolier bandolier;
    [SerializeField] private ColumnFactory columnFactory;
    [SerializeField] private BlessingInterface currentBlessingIndicator;

    private PlayerHunter playerHunter;
    private Player player;
    private GameManager gameManager;
    private Reflector reflector;
    private EnemyAtack enemyAtack;
    private SimpleSpawner simpleSpawner;
    private SettingsMenuController settingsMenuController;
    private SettingsMenuSturm settingsMenuSturm;
    private BlessingReflector blessingReflector;

    private List<BlessingAura> blessingAuras = new List<BlessingAura>();

    private WeaponType currentBlessing;
    private Vector2 flyingScoreStartPosition = new Vector2(960f, 50f);
    /// <summary>
    /// Shared by the three line-based blessings and never reset, so a count carries over. After 13
    /// lines on one blessing, switching to Holiness fires after 2 more lines, not 5.
    /// </summary>
    private int linesTraversed;
    private int killedFigures;

    private bool menuOpened;
    public bool MenuOpened { get { return menuOpened; } }

    /// <summary>
    /// Starting at -3, the spacing test first passes when traversedLines is 1 (1 - 3 = -2 &gt; -3).
    /// </summary>
    protected int previosPillarLine = -3;
    protected int traversedLines;
    protected float[] currentLimiters;
    /// <summary>
    /// Cumulative thresholds for one roll. In basic mode: up to 0.02 gives prefab 0, up to 0.06
    /// prefab 1, up to 0.1 prefab 2, up to 0.16 prefab 3, and above that no pillar. The total
    /// pillar chance is 16% here and 56% with pillarsModeLimiters.
    /// </summary>
    [SerializeField] protected float[] basicLimites = new float[] { 0.02f, 0.06f, 0.1f, 0.16f };
    [SerializeField] protected float[] pillarsModeLimiters = new float[] { 0.07f, 0.21f, 0.35f, 0.56f };

    /// <summary>
    /// Reward paid on every fifth bonus kill; Hostage and Barricade give 0. A Figure absent from
    /// this table makes the lookup throw KeyNotFoundException.
    /// </summary>
    private Dictionary<Figure, int> DIC_DestructionRewards = new Dictionary<Figure, int>
    {
        { Figure.Pawn, 1 },
        { Figure.King, 1 },
        { Figure.Knight, 1 },
        { Figure.Bishop, 1 },
        { Figure.Rook, 1 },
        { Figure.Qween, 1 },
        { Figure.Warlock, 1 },
        { Figure.Hostage, 0 },
        { Figure.Barricade, 0 }
    };

    /// <summary>
    /// Must run before the other methods, which use the references it caches. It is virtual so a
    /// subclass can skip the blessing setup.
    /// </summary>
    public virtual void DelayedStart()
    {
        playerHunter = playerGo.GetComponent<PlayerHunter>();
        player = playerGo.GetComponent<Player>();
        gameManager = GetComponent<GameManager>();
        reflector = GetComponent<Reflector>();
        enemyAtack = GetComponent<EnemyAtack>();
        simpleSpawner = GetComponent<SimpleSpawner>();
        settingsMenuSturm = GetComponent<SettingsMenuSturm>();
        blessingReflector = GetComponent<BlessingReflector>();

        // Invoke finds the method by its name string, so renaming GiveOptionChooseBlessing stops
        // the menu from opening, with no compile error.
        Invoke("GiveOptionChooseBlessing", 5);

        // Subscribed whatever the blessing, because pillar spacing depends on traversedLines.
        Observer.TraversedLine.AddListener(TakeAccountLine);

        if (SturmModificator.PILLARS)
        {
            currentLimiters = pillarsModeLimiters;
        } else
        {
            currentLimiters = basicLimites;
        }

    }

    public void GiveOptionChooseBlessing() // открывает дополнительную менюшку
    {
        // MenuOpened stays true until ActivateBlessing clears it and hides the menu.
        menuOpened = true;
        blessingReflector.Set(this);
        settingsMenuSturm.ActivateBlessinMenu(true);
    }

    private void ReplenishHealth()
    {
        linesTraversed++;

        if(linesTraversed % 5 == 0)
        {
            playerHunter.CreateFloatingScore(1, flyingScoreStartPosition);
        }
    }

    private void OverturnColumn()
    {
        linesTraversed++;
        // Every 20th line. A moving player gets two columns overturned, otherwise the PlayerHunter
        // tower fall runs. Both paths then show the card, shake the camera and play the sound.
        if (linesTraversed % 20 == 0)
        {
            if (player.MOVING)
            {
                columnFactory.OverTurnColumns(2);
            } else
            {
                playerHunter.StartTowersFallBecauseQween();
            }

            playerHunter.ShowColumnCard();
            playerHunter.CameraShake();
            AudioRepository.PlaySound("EarthShake");
        }
    }

    private void ClearLittleCorruption()
    {
        linesTraversed++;

        if (linesTraversed % 5 == 0)
        {
            gameManager.ClearFlithWithBlessing();
        }
    }

    private void RecieveHealthForKillingWithBonus(Figure fgr)
    {
        killedFigures++;

        if (killedFigures % 5 == 0)
        {
            // The reward depends on which figure happened to be the fifth kill; a Hostage there
            // pays 0.
            playerHunter.CreateFloatingScore(DIC_DestructionRewards[fgr], flyingScoreStartPosition);
        }
    }

    private void KingRevilations()
    {
        // QweenDown runs first so the display shows the value after this kill.
        Observer.QweenDown(1);
        reflector.DysplayRevelations(Observer.CURRENT_REVILATIONS);
    }

    /// <summary>
    /// Does not undo an earlier blessing. Replacing one goes through DeactivateBlessing, and a
    /// direct call adds on top. The indicator and currentBlessing are set even in the default case,
    /// which has no effect.
    /// </summary>
    public void ActivateBlessing(WeaponType blessing)
    {
        AudioRepository.PlaySound("ButtonClick");

        currentBlessingIndicator.gameObject.SetActive(true);
        currentBlessingIndicator.Set(blessing);

        switch (blessing)
        {
            case WeaponType.blessBloodGoblet:
                Observer.TraversedLine.AddListener(ReplenishHealth);
                break;
            case WeaponType.blessMagicInflux:
                // -1 here; DeactivateBlessing sets it back to 0.
                bandolier.MAGIC_INFLUX = -1;
                break;
            case WeaponType.blessTrembling:
                Observer.TraversedLine.AddListener(OverturnColumn);
                break;
            case WeaponType.blessHoliness:
                Observer.TraversedLine.AddListener(ClearLittleCorruption);
                break;
            case WeaponType.blessMagicDraw:
                Observer.EnemyKilledByBonus.AddListener(RecieveHealthForKillingWithBonus);
                break;
            case WeaponType.blessRoyalRevilations:
                Observer.HeroKilledKing.AddListener(KingRevilations);
                break;
            case WeaponType.blessAngel:
                gameManager.SECOND_CHANCE = true;
                break;
            case WeaponType.blessCursedTome:
                bandolier.CURSED_TOME = true;
                break;
            case WeaponType.blessCrownWeakness:
                // 5 here; DeactivateBlessing passes 20.
                playerHunter.ResetDamageFromKings(5);
                break;
            case WeaponType.blessBlindQween:
                enemyAtack.BLIND_QWEENS = true;
                break;
            case WeaponType.blessSusanin:
                simpleSpawner.SUSANIN = 0.25f;
                break;
            default:
                break;
        }

        currentBlessing = blessing;
        menuOpened = false;
        settingsMenuSturm.ActivateBlessinMenu(false);
    }

    /// <summary>
    /// The undo follows currentBlessing, not the argument, and the argument is then activated.
    /// Before any choice currentBlessing holds WeaponType's zero value, so the undo for whichever
    /// case matches that value runs, if any.
    /// </summary>
    public void DeactivateBlessing(WeaponType blessing)
    {
        switch (currentBlessing)
        {
            case WeaponType.blessBloodGoblet:
                Observer.TraversedLine.RemoveListener(ReplenishHealth);
                break;
            case WeaponType.blessMagicInflux:
                bandolier.MAGIC_INFLUX = 0;
                break;
            case WeaponType.blessTrembling:
                Observer.TraversedLine.RemoveListener(OverturnColumn);
                break;
            case WeaponType.blessHoliness:
                Observer.TraversedLine.RemoveListener(ClearLittleCorruption);
                break;
            case WeaponType.blessMagicDraw:
                Observer.EnemyKilledByBonus.RemoveListener(RecieveHealthForKillingWithBonus);
                break;
            case WeaponType.blessRoyalRevilations:
                Observer.HeroKilledKing.RemoveListener(KingRevilations);
                break;
            case WeaponType.blessAngel:
                // This undo calls TakeSecondChance instead of clearing SECOND_CHANCE.
                gameManager.TakeSecondChance();
                break;
            case WeaponType.blessCursedTome:
                bandolier.CURSED_TOME = false;
                break;
            case WeaponType.blessCrownWeakness:
                playerHunter.ResetDamageFromKings(20);
                break;
            case WeaponType.blessBlindQween:
                enemyAtack.BLIND_QWEENS = false;
                break;
            case WeaponType.blessSusanin:
                simpleSpawner.SUSANIN = 0;
                break;
            default:
                break;
        }

        ActivateBlessing(blessing);
    }

    public virtual void EnableSanctuaryAura(bool enableCollider) // запускается из PlayerHunter
    {
        // Null entries are skipped; Unity's == also treats destroyed auras as null.
        foreach (BlessingAura bA in blessingAuras)
        {
            if(bA != null)
            {
                bA.EnableAura(enableCollider);
            }
        }
    }

    public void AddBlessingAura(BlessingAura bA)
    {
        blessingAuras.Add(bA);
    }

    public virtual bool CanCreateSanctuary(int x, out GameObject prefabPillar) // если гененирит что-то то передает префаб
    {
        if (traversedLines - 3 > previosPillarLine)
        {
            // Edge columns return before previosPillarLine changes, so a later call on the same
            // line can still try.
            if (x == 0 || x == 7)
            {
                prefabPillar = null; // рельсы
                return false;
            }

            // Set before the roll, so a failed roll also uses up the spacing window.
            previosPillarLine = traversedLines;
            float randomRange = UnityEngine.Random.Range(0f, 1f);
            // Example in basic mode: a roll of 0.08 is above 0.06 and at most 0.1, so prefab 2 is
            // returned.
            if (randomRange <= currentLimiters[0])
            {
                prefabPillar = pillarPrefabs[0];
                return true;
            }
            else if (randomRange > currentLimiters[0] && randomRange <= currentLimiters[1])
            {
                prefabPillar = pillarPrefabs[1];
                return true;
            }
            else if (randomRange > currentLimiters[1] && randomRange <= currentLimiters[2])
            {
                prefabPillar = pillarPrefabs[2];
                return true;
            }
            else if (randomRange > currentLimiters[2] && randomRange <= currentLimiters[3])
            {
                prefabPillar = pillarPrefabs[3];
                return true;
            }
        }

        prefabPillar = null; // проверка не пройдена
        return false;

    }

    protected void TakeAccountLine()
    {
        // Runs once per Observer.TraversedLine event.
        traversedLines++;
    }

}
