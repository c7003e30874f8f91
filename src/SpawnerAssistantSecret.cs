/*
 * Replaces normal bonus spawning with a secret-room mix of ghost figures, one key, one chest and
 * ordinary bonuses. Two flags keep at most one key and one chest on the field, and the spawned
 * objects clear them through KeyNotInGame and ChestNotInField. PLAYER_HAVE_KEY marks that the hero
 * carries the key and shows its icon. ReciveAwards pays out by key index: three bonuses absorbed
 * into the hero, postulates, or glory points with a floating text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class SpawnerAssistantSecret : SpawnerAssistant
{
    [SerializeField] private GameObject ghostFigurePrefab;
    [SerializeField] private GameObject keyPrefab;
    [SerializeField] private GameObject chestPrefab;
    
    [SerializeField] private FlithTextSpamer flithTextSpamer;
    [SerializeField] private Absorber absorber;

    [Header("Блок связанный с индикацие носимого героем ключа")]
    [SerializeField] private Sprite[] keySprites;
    
    [SerializeField] private GameObject keyCarrier;

    [SerializeField] private Image keyImage;


    /// <summary>
    /// True from key creation until KeyNotInGame is called, which blocks a second key.
    /// </summary>
    private bool keyInGame;
    /// <summary>
    /// Cleared only through ChestNotInField; while true, no further chest is made.
    /// </summary>
    private bool chestInField;
    /// <summary>
    /// Chosen when a key spawns and reused for the chest, the carried-key icon and the reward, so
    /// all three agree until a new key overwrites it.
    /// </summary>
    private int keyIndex;
    private bool playerHaveKey;

    public int KEY_INDEX
    {
        get
        {
            return keyIndex;

        }

    }

    public override void CreateFlyingTextPool()
    {
        flithTextSpamer.DelayedStart(hideColor:false, howMany:5);
    }

    /// <summary>
    /// The level is not checked, so postulates never appear here. A roll of 0 to 6 gives a ghost
    /// 1/7 of the time, a key or chest 2/7, and the normal bonus chain 4/7.
    /// </summary>
    public override void SpawnBonus(int z, float zPos)
    {
        int x;//позиция бонуса
        do
        {
            x = Random.Range(0, 8);
        }
        while (x == z);

            nSec = Random.Range(0, 7);
            if (nSec == 0)//призрак
            {
                CreateGhost(z, zPos, x);
            }
            else if (nSec < 3) //ключ или сундук
            {
                // The key takes priority. The chest is made only when a key is already out or
                // carried, and with both present a ghost is made instead.
                if (!playerHaveKey && !keyInGame)//если у игрока нет ключа и ключ не в игре
                {
                    CreateKey(z, zPos, x);
                    keyInGame = true;
                }
                else if (!chestInField) //сундук еще не заспавнен
                {
                    CreateChest(z, zPos, x);
                    chestInField = true;
                }
                else //если все есть заспаунить призрака
                {
                    CreateGhost(z, zPos, x);
                }
            }
            else
            {
                SecondStepSpamBonus(x, z, zPos);
            }
        
    }

    private void CreateGhost(int z, float zPos, int x)
    {
        GameObject ghostFigure = Instantiate(ghostFigurePrefab, new Vector3(-3f + x * 1.1f, 2f, zPos * 1.1f), Quaternion.identity);
        ghostFigure.GetComponent<PowerUpGhostFigure>().AdditionalInfo(player, targetsController);
        simpleSpawner.Reduction(ghostFigure, zPos, z, x);
    }

    private void CreateKey(int z, float zPos, int x)
    {
        // Yields 0 to 2, matching the three reward cases, so keySprites needs at least three
        // entries.
        keyIndex = Random.Range(0, 3);
        GameObject key = Instantiate(keyPrefab, new Vector3(-3f + x * 1.1f, 1.5f, zPos * 1.1f), Quaternion.identity);
        key.GetComponent<PowerUpKey>().AdditionalInfo(keyIndex, this,playerTransform);
        simpleSpawner.Reduction(key, zPos, z, x);
    }
    private void CreateChest(int z, float zPos, int x)
    {
        GameObject chest = Instantiate(chestPrefab, new Vector3(-3f + x * 1.1f, 1.6f, zPos * 1.1f), Quaternion.identity);
        // The chest carries the same PowerUpKey component and gets the current keyIndex, which
        // ties it to the key that was spawned.
        chest.GetComponent<PowerUpKey>().AdditionalInfo(keyIndex, this,playerTransform);
        simpleSpawner.Reduction(chest, zPos, z, x);
    }

    public void KeyNotInGame()
    {
        keyInGame = false;

    }

    public void ChestNotInField() 
    {
        chestInField = false;
    }

    public bool PLAYER_HAVE_KEY
    {
        get
        {
            return playerHaveKey;
        }
        // Setting either value also shows or hides the carrier and refreshes the icon from
        // keySprites[keyIndex].
        set
        {
            playerHaveKey = value;
            keyCarrier.SetActive(value);            
            keyImage.sprite = keySprites[keyIndex];
        }

    }

    /// <summary>
    /// Index 0 drops three bonuses over time, 1 adds 3 postulates, and 2 adds 100 glory points with
    /// a "+100" popup.
    /// </summary>
    public void ReciveAwards()
    {
        switch (keyIndex)
        {
            case 0:
                StartCoroutine(SpamBonus());
                break;
            case 1:
                targetsController.AddPostulate(3);
                break;
            case 2:
                targetsController.AddSomeGloryPoints(100);
                flithTextSpamer.DysplayFlithText("+" + 100.ToString());
                break;
            default:
                break;


        }
    }
    /// <summary>
    /// Gives giftOfFate, then the preferred weapon, then a random level bonus, 0.75 s apart, so the
    /// whole drop spans 1.5 s.
    /// </summary>
    IEnumerator SpamBonus()
    {
        Reduction(WeaponType.giftOfFate);
        yield return new WaitForSeconds(0.75f);
        Reduction(Store.PREFERED_WEAPON);
        yield return new WaitForSeconds(0.75f);
        nSec = Random.Range(0, avaiableBonuses.Count);
        Reduction(avaiableBonuses[nSec]);
    }

    /// <summary>
    /// Creates the bonus with no board position and registers it with SimpleSpawner. Absorber then
    /// pulls it towards the player transform.
    /// </summary>
    private void Reduction(WeaponType wT)
    {
        GameObject bonus = Instantiate(prefabBonus);
        bonus.GetComponent<PowerUp>().SetType(Store.instanse.DICT_DEFS[wT]);

        simpleSpawner.AddBonusOrTrap(bonus);
        absorber.AbsorbPowerUp(bonus, absorberTransform: playerTransform, AbsorberType.player);
    }
}
