/*
 * Throws a grenade at the enemy grid and resolves its blast. Start picks the blast pattern by
 * figure set, caches deck components and creates one grenade that is reused for every throw.
 * ActivateExplode chooses a target cell, builds a three-point Bézier path and starts the throw.
 * The grenade calls ReportWorkDone on landing, which applies the blast, executes or fizzles at the
 * centre, and then checks the button.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrivateOHara : MonoBehaviour
{
    [SerializeField]
    private Transform playerTransform;
    [SerializeField]
    private GameObject deckGo;
    [SerializeField]
    [Tooltip("Указать контроллеры взывателей 3на3 и 5 на 5")]
    private GrenadeExplode[] grenadeExplodes;
    private GrenadeExplode grenadeExplode;

    [Header("Настройки касающиеся метаемой гранаты")]
    [SerializeField]
    private GameObject prefabGrenade;
    
    /// <summary>
    /// Fallback targets used when no suitable enemy is found in the scanned area.
    /// </summary>
    private Vector2Int[] possibleGrenadeCoors = new Vector2Int[] { new Vector2Int(2, 3), new Vector2Int(4, 3), new Vector2Int(6, 3), new Vector2Int(3, 4), new Vector2Int(5, 4) };
    
    private Utils utils;
    private SimpleSpawner simpleSpawner;
    private ParticleController particleController;
    private GameManager gameManager;
    private OHaraGrenade oHaraGrenade;

    private Vector2Int targetPos;

    private List<Vector3> preparedPoints;
    private float flyTime;
    private Vector3 startPos;
    private Vector3 middlePos;
    private Vector3 finalPos;

    private void Start()
    {
        // Figure set 13 uses grenadeExplodes[1]; every other set uses [0].
        if (Store.FIGURE_SET_INDEX == 13)
        {
            grenadeExplode = grenadeExplodes[1];
        }
        else
        {
            //три на три
            grenadeExplode = grenadeExplodes[0];
        }
        simpleSpawner = deckGo.GetComponent<SimpleSpawner>();
        utils = deckGo.GetComponent<Utils>();
        particleController = deckGo.GetComponent<ParticleController>();
        gameManager = deckGo.GetComponent<GameManager>();

        // The grenade stays parked at (0, 0, -5) while inactive.
        GameObject go = Instantiate<GameObject>(prefabGrenade, new Vector3(0f, 0f, -5f), Quaternion.identity);
        oHaraGrenade = go.GetComponent<OHaraGrenade>();
        oHaraGrenade.DelayedStart(utils, this);

        oHaraGrenade.gameObject.SetActive(false);
    }

    /// <summary>
    /// Order matters: the target must be picked before Points, which reads targetPos to build the
    /// path.
    /// </summary>
    public void ActivateExplode()
    {
        DecideWhereToThrow();
        preparedPoints = Points(out flyTime);

        oHaraGrenade.transform.position = new Vector3(0f, 0f, -5f);

        oHaraGrenade.gameObject.SetActive(true);
        
        oHaraGrenade.Throw(preparedPoints, flyTime);
    }

    private void DecideWhereToThrow()
    {
        List<Vector2Int> mainVariants = new List<Vector2Int>();

        // Scans rows 1–6 and columns 3–4 only; barricades are skipped, so a scan that finds only
        // barricades falls back to the fixed list.
        for(int i = 1; i < 7; i++)
        {
            for(int j = 3; j < 5; j++)
            {
                if(simpleSpawner.ENEMY_FIGURES[i,j] != null && simpleSpawner.ENEMY_FIGURES[i,j].FIGURE != Figure.Barricade)
                {
                    mainVariants.Add(new Vector2Int(i, j));
                }
            }
        }

        if(mainVariants.Count > 0)
        {
            //Если на 4 и прочих линиях есть какие-либо враги, то взорываемся на них
            targetPos = mainVariants[Random.Range(0, mainVariants.Count)];

        }
        else
        {
            //в противном случае - взрывам проти баррикад
            targetPos = possibleGrenadeCoors[Random.Range(0, possibleGrenadeCoors.Length)];
        }
    }

    /// <summary>
    /// The centre cell is read after Explode, so whether a figure is executed or only a particle
    /// plays depends on what Explode left there.
    /// </summary>
    public void ReportWorkDone()
    {
        grenadeExplode.Explode(targetPos.x, targetPos.y, simpleSpawner.ENEMY_FIGURES);
        

        if (simpleSpawner.ENEMY_FIGURES[targetPos.x, targetPos.y] != null)
        {

            //Если там (в месте попадания), что-то есть, то запускаем execute
            simpleSpawner.ENEMY_FIGURES[targetPos.x, targetPos.y].Execute(DeactivateStatus.killedByGrenade);
        }
        else
        {
            particleController.ExpodeParticle(oHaraGrenade.transform.position, 0);

        }
        gameManager.CheckButtonPress();
    }

    /// <summary>
    /// The path starts at the player and ends at the target cell, both at height 2; the middle
    /// control point sits halfway at height 4. For example targetPos (2, 3) gives finalPos (-0.8,
    /// 2, 3.3), the same grid-to-world mapping MeteorStorm uses.
    /// </summary>
    private List<Vector3> Points(out float ttF)
    {
        List<Vector3> posList = new List<Vector3>();
        startPos = playerTransform.position;
        startPos.y = 2f;
        finalPos = new Vector3(-3f + (targetPos.x * 1.1f), 2f, targetPos.y * 1.1f);
        middlePos = (startPos + finalPos) / 2f;
        middlePos.y = 4f;
        posList.Add(startPos);
        posList.Add(middlePos);
        posList.Add(finalPos);
        // Flight time grows with distance: 10 units gives 1.5 s.
        ttF = (startPos - finalPos).magnitude * 0.15f;
        return posList;
    }
}
