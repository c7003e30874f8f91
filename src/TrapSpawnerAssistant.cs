/*
 * Places traps on board rows. Placement is capped by a per-level limit and a random roll, both
 * read from CampaignRepository, and traps avoid the columns used by the row's figure and bonus.
 * activeTrapCounter rises in SetTraps and EspecialTrapSet and falls through DecreaseTrapsNubmer.
 * Each trap is parented to the deck, given a free effect from TrapsEffectController and registered
 * with SimpleSpawner. The base DelayedStart keeps only four of its arguments; subclasses can
 * override it, TrapOrOBstacle and ActivateAllTraps.
 */
using UnityEngine;



public class TrapSpawnerAssistant : MonoBehaviour
{
    [SerializeField] protected GameObject[] prefabTraps;

    protected SimpleSpawner simpleSpawner;
    protected CampaignRepository campaignRepository;
    protected Transform transformDeck;
    protected TrapsEffectController trapsEffectController;
    protected ParticleController particleController;

    protected int activeTrapCounter;

    /// <summary>
    /// Only stored and read through HERO_ON_BUTTON; ButtonLeaving relies on powerUpButton having
    /// been set elsewhere.
    /// </summary>
    protected bool heroStayOnButton;
    protected PowerUpButton powerUpButton;

    public bool HERO_ON_BUTTON
    {
        get
        {
            return heroStayOnButton;
        }
        set
        {
            heroStayOnButton = value;
        }
    }
    public void ButtonLeaving()
    {
        powerUpButton.ButtonLeaving();
    }

    public virtual void DelayedStart(SimpleSpawner sS, CampaignRepository cR, Transform tD, TrapsEffectController tEc, GameManager gM, FractureRepository fR, Transform pTf, OutlineController oC, ParticleController pC, Utils utils, PlayerHunter pH)
    {
        simpleSpawner = sS;
        campaignRepository = cR;
        transformDeck = tD;
        trapsEffectController = tEc;
    }

    public virtual void TrapSpam(float zPos, int xFigure, int xBonus)
    {
        // Stops once the count reaches the limit for the current level and simpleSpawner.LIMIT.
        if (activeTrapCounter >= campaignRepository.trapsLimit[Store.CURRENT_LEVEL, simpleSpawner.LIMIT]) { return; }
        Vector2Int trapsProb = campaignRepository.trapsProb[Store.CURRENT_LEVEL, simpleSpawner.LIMIT];
        // A trap is placed only when the roll is 0. A trapsProb of (0, 4) rolls 0 to 3, giving one
        // chance in four.
        if (Random.Range(trapsProb.x, trapsProb.y) != 0) { return; }

        int xTrap;
        // When xFigure is 8, any column is taken without checking xBonus. When only xBonus is 8,
        // the figure column is avoided. Otherwise both columns are avoided.
        if (xFigure == 8)
        {
            xTrap = Random.Range(0, 8);
            TrapOrOBstacle(zPos, xTrap);
        }
        else if (xBonus == 8)
        {
            do { xTrap = Random.Range(0, 8); }
            while (xTrap == xFigure);
            TrapOrOBstacle(zPos, xTrap);
        }
        else
        {
            do { xTrap = Random.Range(0, 8); }
            while (xTrap == xBonus || xTrap == xFigure);
            TrapOrOBstacle(zPos, xTrap);
        }

    }

    public virtual void TrapOrOBstacle(float zPos, int xTrap)//может переопределяться
    {
        int xType = Random.Range(0, prefabTraps.Length);

        SetTraps(zPos, xTrap, xType);
    }



    public void SetTraps(float zTrap, int xTrap, int v)
    {
        // Counted before the trap is created, so the limit check already includes it.
        activeTrapCounter++;
        // Uses the same column mapping as bonuses, -3 + x * 1.1, at a fixed height of 1.495.
        GameObject Trap = Instantiate(prefabTraps[v], new Vector3((-3f + xTrap * 1.1f), 1.495f, zTrap * 1.1f), Quaternion.identity);
        Trap.transform.SetParent(transformDeck);
        Trap.GetComponent<TrapEffectManager>().PrepareEffect(trapsEffectController.TakeFreeEffect());

        simpleSpawner.AddBonusOrTrap(Trap);
    }

    /// <summary>
    /// Takes an explicit world position and prefab but still counts toward the same trap limit.
    /// </summary>
    public void EspecialTrapSet(Vector3 pos, GameObject espTrapPrefab)
    {
        activeTrapCounter++;
        GameObject Trap = Instantiate(espTrapPrefab, pos, Quaternion.identity);
        Trap.transform.SetParent(transformDeck);
        Trap.GetComponent<TrapEffectManager>().PrepareEffect(trapsEffectController.TakeFreeEffect());

        simpleSpawner.AddBonusOrTrap(Trap);
    }

    /// <summary>
    /// Each call should pair with one placed trap, or the limit check in TrapSpam drifts.
    /// </summary>
    public void DecreaseTrapsNubmer()
    {
        activeTrapCounter--;


    }

    /// <summary>
    /// The count of trap prefabs, which is the exclusive upper bound for the prefab index passed to
    /// SetTraps.
    /// </summary>
    public int TRAP_VARIANT_COUNTS
    {
        get
        {
            return prefabTraps.Length;
        }
    }

    public virtual void ActivateAllTraps()
    {

    }
}
