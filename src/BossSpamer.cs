/*
 * Spawns the boss (a Warlock) onto the board grid and manages a stack of weapon blockers it can
 * switch on. DelayedStart must run first, because it stores the shared scene services, the
 * PowerUps layer mask and the four language-specific info messages that SpamBoss later passes to
 * the boss. SpamBoss places the boss in a random column of the given row and registers it in the
 * spawner's grid. It also keeps the boss as the current warlock, which BossActivation and
 * WarlockAttackHero then drive. The blocker methods push and pop active blockers, with
 * silenceIndex marking the top.
 */
using TMPro;
using UnityEngine;

public class BossSpamer : MonoBehaviour
{
    private Figure[] possibleFigures = new Figure[] { Figure.Pawn, Figure.Bishop, Figure.Knight, Figure.Rook, Figure.King, Figure.Qween };

    [SerializeField]
    private GameObject prefabBoss;

    private SimpleSpawner simpleSpawner;
    private EnemyAtack enemyAtack;
    private Utils utils;
    private Transform playerTransform;
    private GameManager gameManager;
    private FractureRepository fractureRepository;
    private OutlineController outlineController;
    private ParticleController particleController;
    private Transform transformDeck;
    private Warlock currentWarlock;
    private Absorber absorber;
    private PlayerHunter playerHunter;
    private Camera mainCam;
    [SerializeField]
    private AnimatedTextSimple animatedTextSimple;
    [SerializeField]
    private GameObject[] blockators;
    [SerializeField]
    private Material[] materials;
    public int SILENCE_INDEX { get { return silenceIndex; } }
    private string[] generalInfo;

    private LayerMask mask;
    public Figure GetFigure() {
        int index = Random.Range(0, possibleFigures.Length);
        return possibleFigures[index];
    }

    /// <summary>
    /// Index of the highest active blocker; -1 means none are active.
    /// </summary>
    private int silenceIndex = -1;
    public void SilenceOneWeapon() {
        // Capped at index 5: starting from -1, six calls activate blockators[0] through [5] and
        // later calls do nothing, so the array needs at least six entries.
        if (silenceIndex < 5) {
            silenceIndex++;
            blockators[silenceIndex].SetActive(true);
        }
    }
    public void RemoveAllBlockators() { 
        // Blockers are cleared and the sound plays only when at least one blocker was active.
        if(silenceIndex > -1) {
            for(int i = 0; i < blockators.Length; i++)
                blockators[i].SetActive(false);
            AudioRepository.PlaySound("Oh No");
            silenceIndex = -1;
        }
    }

    public void RemoveOneBlockator()
    {
        if (silenceIndex > -1)
        {
            blockators[silenceIndex].SetActive(false);
            silenceIndex--;
        }
    }
    public void DelayedStart(SimpleSpawner sS, EnemyAtack enemyA, Utils uT, Transform pT, GameManager gM, FractureRepository frRep,
        OutlineController oC, ParticleController pC, Transform tDeck, PlayerHunter pH) {
        simpleSpawner = sS;
        enemyAtack = enemyA;
        utils = uT;
        playerTransform = pT;
        gameManager = gM;
        fractureRepository = frRep;
        outlineController = oC;
        particleController = pC;
        transformDeck = tDeck;
        playerHunter = pH;
        mainCam = Camera.main;
        absorber = GetComponent<Absorber>();
        mask = LayerMask.GetMask("PowerUps");
        SetConstantString();
    }

    private void SetConstantString() {
        generalInfo = new string[4];
        // Even language codes pick the English messages and odd ones the Russian messages; the
        // array order must match the roll made in SpamBoss.
        if (Store.LANGUAGE % 2 == 0)
        {
            generalInfo[0] = "New enemies are coming!";
            generalInfo[1] = "He creates barricades!";
            generalInfo[2] = "He creates traps!";
            generalInfo[3] = "Tome slot is locked!";
        } else {
            generalInfo[0] = "Новые враги прибывают!";
            generalInfo[1] = "Он создает  баррикады!";
            generalInfo[2] = "Он создает  ловушки!";
            generalInfo[3] = "Слот Фолианта заблокирован!";
        }
    }

    public Transform SpamBoss(int zPos) {
        int rnd = Random.Range(0, 8);
        // Column rnd 0–7 maps to x = -3 + rnd*1.1 (7 gives 4.7) and row zPos maps to z = zPos*1.1,
        // with a 180° yaw.
        GameObject thisEnemyGO = Instantiate(prefabBoss, new Vector3(-3 + rnd * 1.1f, 1.6f, zPos * 1.1f), Quaternion.Euler(new Vector3(0, 180, 0)));
        EnemyFigure eF = thisEnemyGO.GetComponent<EnemyFigure>();
        // The prefab's EnemyFigure must be a Warlock, or this cast throws.
        currentWarlock = (Warlock)eF;
        simpleSpawner.ENEMY_FIGURES[rnd, zPos] = eF;
        eF.HideZ();
        eF.DelayedStart(Figure.Warlock, enemyAtack, utils, playerTransform, gameManager, fractureRepository,
            outlineController, particleController);

        thisEnemyGO.transform.SetParent(transformDeck);
        // One roll of 0–3 picks both the material and the matching message, so materials needs at
        // least four entries.
        rnd = Random.Range(0, 4);
        currentWarlock.AdditionalInfo(rnd, materials[rnd], simpleSpawner, this, animatedTextSimple, generalInfo[rnd], mask, absorber, playerHunter, mainCam);
        return thisEnemyGO.transform;
    }

    public void BossActivation() {
        // With no spawned boss, control goes straight back to the game manager, as in
        // TakeBackControl.
        if (currentWarlock != null)
            currentWarlock.ActivateWarlock();
        else gameManager.PossibleBifurcation();
    }

    public void TakeBackControl()
    {
        gameManager.PossibleBifurcation();
    }

    public void WarlockAttackHero()
    {
        currentWarlock.AttackHero();
    }

}
