/*
 * Places bonus pickups on the board for a spawned row. It chooses between a postulate, a
 * last-chance bonus when the hunter's energy is low, a bonus assigned by TargetsController, and a
 * random one from the level's list. DelayedStart must run first: it stores the collaborators,
 * builds the bonus list from CampaignRepository and hands that same list to TargetsController.
 * SpawnBonus, SecondStepSpamBonus and ThirdStepSpamBonus form a chain in which each stage either
 * spawns or passes on to the next. Every spawned object goes to SimpleSpawner.Reduction with its
 * column and depth.
 */
using System.Collections.Generic;
using UnityEngine;



public class SpawnerAssistant : MonoBehaviour
{
    [SerializeField] protected GameObject prefabBonus;
    [SerializeField] private GameObject prefabPostulate;

    protected SimpleSpawner simpleSpawner;

    private PlayerHunter playerHunter;
    protected TargetsController targetsController;
    protected Player player;

    /// <summary>
    /// трансформ Героя
    /// </summary>
    protected Transform playerTransform;


    /// <summary>
    /// Scratch value for the random rolls; each step overwrites it, so it carries nothing between
    /// calls.
    /// </summary>
    protected int nSec;

    /// <summary>
    /// References are stored before CreateListOfBonuses, which needs targetsController to publish
    /// the list.
    /// </summary>
    public void DelayedStart (SimpleSpawner sS, PlayerHunter pH, TargetsController tC, CampaignRepository cR, Player pl, Transform pTr)
    {
        simpleSpawner = sS;
        playerHunter = pH;
        targetsController = tC;
        player = pl;
        playerTransform = pTr;

        CreateListOfBonuses(cR);
        CreateFlyingTextPool();

    }

    public virtual void CreateFlyingTextPool()
    { }

    /// <summary>
    /// Returns the live list, not a copy, so callers see and can change the same entries.
    /// </summary>
    public List<WeaponType> AVAIABLE_BONUSES
    {
        get
        {
            return avaiableBonuses;
        }
    }

    /// <summary>
    /// giftOfFate is listed twice, so an urgent bonus is giftOfFate two times in three and
    /// vampirism one time in three.
    /// </summary>
    readonly WeaponType[] urgentAvaiableBonuses = { WeaponType.giftOfFate, WeaponType.giftOfFate, WeaponType.vampirism };

    protected List<WeaponType> avaiableBonuses = new List<WeaponType>();

    private void CreateListOfBonuses(CampaignRepository campaignRepository)
    {
        // GetLongLength(1) is the column count of the two-dimensional table, so each row holds one
        // level's bonus set and is indexed by Store.CURRENT_LEVEL.
        int nOfAvaiableBonuses = (int)campaignRepository.avaiableBonuses.GetLongLength(1);
        for (int i = 0; i < nOfAvaiableBonuses; i++)
        {
            avaiableBonuses.Add(campaignRepository.avaiableBonuses[Store.CURRENT_LEVEL, i]);
        }
        // Level 0 adds extra entries, which raise their odds in ThirdStepSpamBonus. With ACID set,
        // a row of 5 becomes 9 entries: three more giftOfFate and one preferred weapon. Without
        // ACID it becomes 6.
        if (Store.CURRENT_LEVEL == 0)
        {
            if (SturmModificator.ACID)
            {
                for (int i = 0; i < 3; i++)//добавляем 3 раза
                {
                    avaiableBonuses.Add(WeaponType.giftOfFate);
                }
            }

            for (int i = 0; i < 1; i++)//добавляем 1 раз предпочитаемое оружие
            {
                avaiableBonuses.Add(Store.PREFERED_WEAPON);
            }

        }
        // Hands over the same list object, so later changes are visible to TargetsController as
        // well.
        targetsController.AVAIABLE_BONUSES = avaiableBonuses;
    }

    public virtual void SpawnBonus(int z, float zPos)//ПРОХОД 2
    {
        //случайная позиция бонуса
        int x_;
        // Rerolls until the bonus column differs from z. If z is 8 or any other value outside 0 to
        // 7, the first roll is kept.
        do
        {
            x_ = Random.Range(0, 8);
        }
        while (x_ == z);

        if (Store.CURRENT_LEVEL == 0)
        {
            // Range(0, 7) yields 0 to 6, so a postulate appears one time in seven.
            nSec = Random.Range(0, 7); //14% шанс чтоб постулат заспаунился
            if (nSec == 0)//постулат
            {
                // Columns map to world x as -3 + x * 1.1, so column 0 sits at -3 and column 7 at
                // 4.7; depth uses the same 1.1 spacing.
                GameObject postulate = Instantiate(prefabPostulate, new Vector3((-3f + x_ * 1.1f), 1.7f, zPos * 1.1f), Quaternion.identity);
                simpleSpawner.Reduction(postulate, zPos, z, x_);
            }
            else
            {
                SecondStepSpamBonus(x_, z, zPos);
            }
        }
        else
        {
            SecondStepSpamBonus(x_, z, zPos);
        }
    }
    protected void SecondStepSpamBonus(int x, int z, float zPos)//ПРОХОД2
    {
        // Below 50 energy, a roll of 0 out of 0..2 gives a one-in-three chance of an urgent bonus;
        // otherwise the chain continues.
        if (playerHunter.ENERGY < 50)//если энергия слишком низка
        {
            nSec = Random.Range(0, 3);
            if (nSec == 0)// тот самый бонус для проигрывающих
            {
                GameObject lastChanceBonus = Instantiate(prefabBonus, new Vector3((-3f + x * 1.1f), 2f, zPos * 1.1f), Quaternion.identity);
                nSec = Random.Range(0, urgentAvaiableBonuses.Length);
                lastChanceBonus.GetComponent<PowerUp>().SetType(Store.instanse.DICT_DEFS[urgentAvaiableBonuses[nSec]]);
                simpleSpawner.Reduction(lastChanceBonus, zPos, z, x);

            }
            else
            {
                ThirdStepSpamBonus(x, z, zPos);
            }
        }
        else
        {
            ThirdStepSpamBonus(x, z, zPos);
        }
    }

    private void ThirdStepSpamBonus(int x, int z, float zPos)//ПРОХОД 3
    {
        GameObject powerUp = Instantiate(prefabBonus, new Vector3((-3f + x * 1.1f), 2f, zPos * 1.1f), Quaternion.identity);
        // none is used as the marker for no externally assigned bonus.
        if (targetsController.COUNTED_BONUS == WeaponType.none)//если бонус не назначен извне
        {
            // With an empty list Range returns 0 and the index throws, so the level row must
            // supply at least one bonus.
            nSec = Random.Range(0, avaiableBonuses.Count);
            powerUp.GetComponent<PowerUp>().SetType(Store.instanse.DICT_DEFS[avaiableBonuses[nSec]]);
        }
        else
        {
            powerUp.GetComponent<PowerUp>().SetType(Store.instanse.DICT_DEFS[targetsController.COUNTED_BONUS]);//бонус назначен целью справа    
        }
        simpleSpawner.Reduction(powerUp, zPos, z, x);
    }
    /// <summary>
    /// Spawns a random level bonus at a column chosen by the caller. It skips the postulate roll,
    /// the low-energy roll and any assigned bonus, and passes 8 to Reduction where the other paths
    /// pass the figure column.
    /// </summary>
    public virtual void DirectBonusSpam(int x, int zPos)
    {
        GameObject powerUp = Instantiate(prefabBonus, new Vector3((-3f + x * 1.1f), 2f, zPos * 1.1f), Quaternion.identity);
        powerUp.GetComponent<PowerUp>().SetType(Store.instanse.DICT_DEFS[avaiableBonuses[Random.Range(0, avaiableBonuses.Count)]]);
        simpleSpawner.Reduction(powerUp, zPos, 8, x);
    }

}
