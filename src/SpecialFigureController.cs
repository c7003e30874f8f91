/*
 * Gives some enemy figures a special type and carries out its effects. Every fifth figure reported
 * to CreateFigure gets a type from ChooseFeature. The type is shown by an indicator prefab, and
 * thieves also get a sensor aura that EnableThiefAura tracks. EnemyFigureKilled later applies the
 * type's reward or penalty. StartBifurcation splits bifurcating figures every third round before
 * handing the move to the player. Set must run first, since these paths use the references it
 * stores.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecialFigureController : MonoBehaviour
{
    [SerializeField] private Absorber absorber = null;
    [SerializeField] private GameObject prefabBonus = null;
    [SerializeField] private FlithTextSpamer flithTextSpamer = null;
    [SerializeField] private GameObject[] prefabIndicators = null;
    [SerializeField] private GameObject prefabThiefAura = null;

    protected PlayerHunter playerHunter;
    private Transform playerTransform;
    private SimpleSpawner simpleSpawner;
    private TargetsController targetsController;
    protected GameManager gameManager;
    private Bifurcation bifurcation;

    private List<ThiefSensor> thieves = new List<ThiefSensor>();
    /// <summary>
    /// Special types a king may get: bonus bearer, wanted or infected, never bifurcating or thief.
    /// </summary>
    private int[] kingVariants = new int[3] { 0, 1, 3 };
    private Vector2Int targetVector;
    private Vector2Int twinTargetVector;
    private Vector3 tempTargetPosition;
    private int creatureCounter;
    private int twinsCounter;
    private int rounds;
    private EnemyFigure[,] tempGrid;
    private EnemyFigure currentEnemyFigure;

    public virtual void Set(PlayerHunter pHunter, Transform pTransform, SimpleSpawner sS, TargetsController tC, GameManager gM)
    {
        playerHunter = pHunter;
        playerTransform = pTransform;
        simpleSpawner = sS;
        targetsController = tC;
        gameManager = gM;
        flithTextSpamer.DelayedStart(false, 5);
        bifurcation = GetComponent<Bifurcation>();
    }
    
    public virtual void CreateFigure(EnemyFigure eF, Figure figure)
    {
        // The counter only ever grows, so the 5th, 10th, 15th and every later fifth created figure
        // gets a feature, whatever its type.
        creatureCounter++;
        if (creatureCounter % 5 == 0)
        {
            ChooseFeature(figure, eF);
        }
    }

    public void ChooseFeature(Figure fGr, EnemyFigure eF)
    {
        // sp starts at 0, so a figure type not listed below ends up as bonusBearer.
        int sp = 0;

        // The range of sp limits each type. Knights draw 0 to 3 and so never become thieves. Pawns
        // draw 2 or 3, which gives bifurcating or infected. Bishops, rooks and queens can get any
        // of the five types.
        switch (fGr)
        {
            case Figure.Bishop:
                sp = Random.Range(0, 5);
                break;
            case Figure.Knight:
                sp = Random.Range(0, 4);
                break;
            case Figure.Rook:
                sp = Random.Range(0, 5);
                break;
            case Figure.King:
                int choice = Random.Range(0, kingVariants.Length);
                sp = kingVariants[choice];
                break;
            case Figure.Qween:
                sp = Random.Range(0, 5);
                break;
            case Figure.Pawn:
                sp = Random.Range(2, 4);
                break;
            default:
                Debug.Log("ПО ИДЕЕ СЮДА НЕ ПОПАДЕТ");
                break;
        }

        // sp doubles as the index into prefabIndicators, so that array needs five entries in the
        // same order as these cases.
        switch (sp)
        {
            case 0:
                eF.SPECIAL = SpecialType.bonusBearer;
                AddIndicator(sp, eF.transform);
                break;
            case 1:
                eF.SPECIAL = SpecialType.wanted;
                AddIndicator(sp, eF.transform);
                break;
            case 2:
                eF.SPECIAL = SpecialType.bifurcating;
                AddIndicator(sp, eF.transform);
                break;
            case 3:
                eF.SPECIAL = SpecialType.infected;
                AddIndicator(sp, eF.transform);
                break;
            case 4:
                eF.SPECIAL = SpecialType.thief;
                AddThiefAura(eF.transform);
                AddIndicator(sp, eF.transform);
                break;
            default:
                Debug.Log("Обычная фигура без особенностей");
                break;
        }
    }

    /// <summary>
    /// Parents the indicator to the figure just below its origin, so it moves with the figure and
    /// is destroyed with it.
    /// </summary>
    private void AddIndicator(int n, Transform figureTransform)
    {
        GameObject snowFlake;
        snowFlake = Instantiate(prefabIndicators[n]);
        snowFlake.transform.SetParent(figureTransform);
        snowFlake.transform.localPosition = new Vector3(0, -0.1f, 0);
    }

    /// <summary>
    /// Every type refills health except infected, which instead shows -10 and reports it as an
    /// attack. Bonus bearers also spawn a power-up, thieves return what they took, and wanted
    /// figures add 25 glory.
    /// </summary>
    public virtual void EnemyFigureKilled(int healthAmount, Vector2 flyingTextPos, EnemyFigure eF)
    {
        switch (eF.SPECIAL)
        {
            case SpecialType.bifurcating:
                HealthReplenishConsequences(healthAmount, flyingTextPos);
                break;
            case SpecialType.bonusBearer:
                HealthReplenishConsequences(healthAmount, flyingTextPos);
                SpamBonus();
                break;
            case SpecialType.infected:
                playerHunter.CreateFloatingScore(-10, flyingTextPos);
                Observer.OnRecieveAttack(-10);
                break;
            case SpecialType.thief:
                HealthReplenishConsequences(healthAmount, flyingTextPos);
                TakeGloryBack(eF);
                break;
            case SpecialType.wanted:
                HealthReplenishConsequences(healthAmount, flyingTextPos);
                AddGlory();
                break;
            default:
                HealthReplenishConsequences(healthAmount, flyingTextPos);
                break;
        }
    }

    private void HealthReplenishConsequences(int healthAmount, Vector2 figurePos)
    {
        playerHunter.CreateFloatingScore(healthAmount, figurePos);
        Observer.OnReplenishHealth(healthAmount);
    }

    private void SpamBonus()
    {
        GameObject bonus;
        bonus = Instantiate(prefabBonus);
        // The power-up type is looked up in the store's definitions by the preferred weapon. The
        // power-up is registered with the spawner, then handed to the absorber with the player's
        // transform.
        bonus.GetComponent<PowerUp>().SetType(Store.instanse.DICT_DEFS[Store.PREFERED_WEAPON]);
        simpleSpawner.AddBonusOrTrap(bonus);
        absorber.AbsorbPowerUp(bonus, playerTransform, AbsorberType.player);
    }

    private void AddGlory()
    {
        targetsController.AddSomeGloryPoints(25);
        flithTextSpamer.DysplayFlithText("+" + 25.ToString());
    }

    /// <summary>
    /// The aura sits 0.6 above the figure as its child and is kept in thieves so EnableThiefAura
    /// can reach it.
    /// </summary>
    private void AddThiefAura(Transform figureTransform)
    {
        GameObject obj;
        obj = Instantiate(prefabThiefAura);
        obj.transform.SetParent(figureTransform);
        obj.transform.localPosition = new Vector3(0, 0.6f, 0);
        ThiefSensor sens = obj.GetComponent<ThiefSensor>();
        sens.DelayedStart(absorber, flithTextSpamer, targetsController, figureTransform);
        thieves.Add(sens);
    }

    public virtual void EnableThiefAura(bool enableCollider)
    {
        foreach (ThiefSensor item in thieves)
        {
            // Destroyed sensors stay in the list, and Unity's null comparison skips them.
            if (item != null)
            {
                item.EnableAura(enableCollider);
            }
        }
    }

    private void TakeGloryBack(EnemyFigure eFigure)
    {
        // Relies on the aura child added by AddThiefAura being present under this figure.
        eFigure.gameObject.GetComponentInChildren<ThiefSensor>().ReturLoot();
    }

    public virtual void StartBifurcation(EnemyFigure[,] eFs, Cage[,] cages)
    {
        rounds++;
        if (rounds % 3 == 0)
        {
            twinsCounter = 0;
            tempGrid = new EnemyFigure[8, simpleSpawner.FIELD_LENGTH];
            for (int i = 0; i < 8; i++)
            {
                for (int j = 1; j < simpleSpawner.FIELD_LENGTH; j++)
                {
                    tempGrid[i, j] = eFs[i, j];
                }
            }

            for (int i = 0; i < 21; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if (tempGrid[j, i] != null && tempGrid[j, i].SPECIAL == SpecialType.bifurcating)
                    {
                        targetVector = bifurcation.CheckAttackAbility(i, j, eFs, out twinTargetVector);
                        if (targetVector.x > -1)
                        {
                            currentEnemyFigure = eFs[j, i];
                            eFs[j, i] = null;
                            eFs[targetVector.x, targetVector.y] = currentEnemyFigure;
                            currentEnemyFigure.PsychoMovement(CalculateTargetPosition(cages[targetVector.x, targetVector.y].transform.position));
                            twinsCounter++;

                            // CreateTwin gets the original's old cell (j, i). The twin is then
                            // placed in the grid at Bifurcation's second target and animated
                            // there.
                            currentEnemyFigure = simpleSpawner.CreateTwin(j, i, currentEnemyFigure.FIGURE);
                            eFs[twinTargetVector.x, twinTargetVector.y] = currentEnemyFigure;
                            currentEnemyFigure.PsychoMovement(CalculateTargetPosition(cages[twinTargetVector.x, twinTargetVector.y].transform.position));
                        }
                    }
                }
            }

            // The 0.3 second delay, reached by name through Invoke, happens only when at least one
            // figure split.
            if (twinsCounter > 0)
            {
                Invoke("TakeBackControl", 0.3f);
            }
            else
            {
                gameManager.GiveMoveToPlayer();
            }
        }
        else
        {
            gameManager.GiveMoveToPlayer();
        }
    }

    private void TakeBackControl()
    {
        gameManager.GiveMoveToPlayer();
    }

    private Vector3 CalculateTargetPosition(Vector3 cagePosition)
    {
        tempTargetPosition = cagePosition;
        // Targets keep the cage's x and z at a fixed height of 1.6, as in PsychicAttackController.
        tempTargetPosition.y = 1.6f;
        return tempTargetPosition;
    }
}
