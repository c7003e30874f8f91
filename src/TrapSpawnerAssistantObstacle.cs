/*
 * Spawns traps and obstacles on one row of the deck. TrapSpam checks the active-trap limit and a
 * probability roll, then picks a column away from the figure and bonus columns. TrapOrOBstacle
 * rolls which kind to build. Barrels and wheel traps go into simpleSpawner.ENEMY_FIGURES as
 * Barricade figures; disks and the button go through AddBonusOrTrap. DelayedStart must run first
 * to supply shared references, pick the grenade controller and start TrapBoltSpamer.
 */
using UnityEngine;

public class TrapSpawnerAssistantObstacle : TrapSpawnerAssistant
{
    [SerializeField] private GameObject prefabMillingDisk;
    [SerializeField] private GameObject prefabBarrelObtacle;
    [SerializeField] private GameObject prefabButton;
    [Tooltip("Указать контроллеры взывателей 3на3 и 5 на 5")]
    [SerializeField] private GrenadeExplode[] grenadeExplodes;

    private GrenadeExplode grenadeExplode;
    private GameManager gameManager;
    private Transform playerTransform;
    private FractureRepository fractureRepository;
    private OutlineController outlineController;
    private Utils utils;
    private PlayerHunter playerHunter;
    private Camera mainCam;
    private TrapBoltSpamer trapBoltSpamer;

    private bool buttonInField;
    /// <summary>
    /// Set true when the button is placed. While it is true, the button roll builds wheel traps, so
    /// only one button is on the field until this flag is cleared from outside.
    /// </summary>
    public bool BUTTON_IN_FIELD { set { buttonInField = value; } }

    public override void DelayedStart(SimpleSpawner sS, CampaignRepository cR, Transform tD, TrapsEffectController tEc, 
     GameManager gM, FractureRepository fR, Transform pTf, OutlineController oC, ParticleController pC, Utils uT, PlayerHunter pH)
    {
        simpleSpawner = sS;
        campaignRepository = cR;
        transformDeck = tD;
        trapsEffectController = tEc;
        gameManager = gM;
        fractureRepository = fR;
        playerTransform = pTf;
        outlineController = oC;
        particleController = pC;
        utils = uT;
        playerHunter = pH;

        mainCam = Camera.main;
        // FIGURE_SET_INDEX 13 selects the second controller and any other value the first, so
        // grenadeExplodes needs at least two entries.
        if (Store.FIGURE_SET_INDEX == 13)
        {
            grenadeExplode = grenadeExplodes[1];
        } else
        {
            grenadeExplode = grenadeExplodes[0];
        }

        // TrapBoltSpamer must be on the same GameObject, because its DelaydStart is called on the
        // result.
        trapBoltSpamer = GetComponent<TrapBoltSpamer>();
        trapBoltSpamer.DelaydStart(transformDeck);
    }

    public override void TrapSpam(float zPos, int xFigure, int xBonus)
    {
        // The limit and the probability range both come from tables indexed by Store.CURRENT_LEVEL
        // and simpleSpawner.LIMIT.
        if (activeTrapCounter >= campaignRepository.trapsLimit[Store.CURRENT_LEVEL, simpleSpawner.LIMIT])
        {
            return;
        }

        Vector2Int range = campaignRepository.trapsProb[Store.CURRENT_LEVEL, simpleSpawner.LIMIT];
        // The integer Random.Range excludes its upper bound, and a trap is built only on 0. A
        // range of (0, 4) gives a 1 in 4 chance.
        int x = UnityEngine.Random.Range(range.x, range.y);
        if (x != 0)
        {
            return;
        }

        if (xFigure == 8) // excluding line does not exist
        {
            // No column is excluded, so any of the eight is used.
            x = Random.Range(0, 8);
            TrapOrOBstacle(zPos, x);
        }
        else
        {
            if(xBonus == 8)
            {
                // Rerolls until the column differs from the figure's.
                do
                {
                    x = UnityEngine.Random.Range(0, 8);
                } while (x == xFigure);

                TrapOrOBstacle(zPos, x);
            } else
            {
                // Rerolls until the column differs from both; with two distinct excluded columns
                // each roll succeeds 6 times in 8.
                do
                {
                    x = UnityEngine.Random.Range(0, 8);
                } while (x == xBonus || x == xFigure);

                TrapOrOBstacle(zPos, x);
            }
        }
    }

    public override void TrapOrOBstacle(float zPos, int xTrap)
    {
        // Outcomes 0–10 give 2/11 trap, 2/11 disk, 2/11 barrel 0, 2/11 barrel 1 and 3/11 button or
        // wheel.
        int x = UnityEngine.Random.Range(0, 11);
        switch (x)
        {
            case 0: case 1:
                int y = UnityEngine.Random.Range(0, prefabTraps.Length);
                SetTraps(zPos, xTrap, y);
                break;
            case 2: case 3:
                // The disk ignores xTrap; it is placed at fixed x -3.8 and 0.55 behind the row.
                CreateMillingDisk(zPos);
                break;
            case 4: case 5:
                CreateExplodingBarrel(zPos, xTrap, 0);
                break;
            case 6: case 7:
                CreateExplodingBarrel(zPos, xTrap, 1);
                break;
            case 8: case 9: case 10:
                if (buttonInField)
                {
                    CreateWheelTrap(xTrap, zPos);
                }
                else
                {
                    CreateButton(xTrap, zPos);
                }
                break;
            default:
                break;
        }
    }

    private void CreateWheelTrap(int xTrap, float zPos)
    {
        // Once WHEEL_CONTER equals 10, no wheel is built.
        if (trapBoltSpamer.WHEEL_CONTER == 10)
        {
            return;
        }

        EnemyFigure ef = trapBoltSpamer.CreateAnotherWheelTrap(xTrap, zPos);
        // Registered in the enemy grid before DelayedStart; (int) truncates zPos to a row index.
        simpleSpawner.ENEMY_FIGURES[xTrap, (int)zPos] = ef;
        ef.DelayedStart(Figure.Barricade, null, utils, playerTransform, gameManager, fractureRepository, outlineController, particleController);
    }

    private void CreateButton(int xTrap, float zPos)
    {
        // x = -3 + column * 1.1 puts column 0 at -3 and column 7 at 4.7, and z = row * 1.1.
        // Barrels use the same layout.
        GameObject buttonGo = Instantiate(prefabButton, 
            new Vector3(-3f + xTrap * 1.1f, 1.5f, zPos * 1.1f), Quaternion.Euler(new Vector3 (0, 45, 0)));
        buttonGo.transform.SetParent(transformDeck);
        // Kept in the inherited powerUpButton field, which ActivateAllTraps uses.
        powerUpButton = buttonGo.GetComponent<PowerUpButton>();
        powerUpButton.TRAP_SPAMER = this;
        simpleSpawner.AddBonusOrTrap(buttonGo);
        buttonInField = true;
    }

    private void CreateMillingDisk(float zPos)
    {
        // Of the builders in this class, only the disk increments activeTrapCounter.
        activeTrapCounter++;
        GameObject diskGo = Instantiate(prefabMillingDisk, new Vector3(-3.8f, 1.4f, zPos * 1.1f - 0.55f),
            Quaternion.identity);
        diskGo.transform.SetParent(transformDeck);
        simpleSpawner.AddBonusOrTrap(diskGo);
    }

    private void CreateExplodingBarrel(float zObstacle, int xObstacle, int barrelIndex)
    {
        GameObject barrelGo = Instantiate(prefabBarrelObtacle, new Vector3(-3f + xObstacle * 1.1f, 1.51f, zObstacle * 1.1f), Quaternion.identity);
        EnemyFigure ef = barrelGo.GetComponent<EnemyFigure>();
        simpleSpawner.ENEMY_FIGURES[xObstacle, (int)zObstacle] = ef;

        barrelGo.transform.SetParent(transformDeck);
        // barrelIndex comes from the roll in TrapOrOBstacle: 0 for outcomes 4–5 and 1 for 6–7.
        barrelGo.GetComponent<Barrel_Obstacle>().AdditionalInfo(barrelIndex, simpleSpawner, grenadeExplode, playerHunter, mainCam);
        ef.DelayedStart(Figure.Barricade, null, utils, playerTransform, gameManager, fractureRepository, outlineController, particleController);
    }

    public override void ActivateAllTraps()
    {
        // Activates the button and every bolt trap together.
        powerUpButton.ActivateButton();
        trapBoltSpamer.ActivateAllTraps();
    }
}
