/*
 * Turns each barricade on an 8 by 22 grid of enemy figures into a randomly chosen trap. Transmute
 * marks each barricade with a pooled indicator sphere. Four seconds later, ClearPreparedBarricades
 * removes those barricades, spawns traps at their spots and returns the move to the player after
 * 0.2 seconds. Indicators live in a sleeping list. Start makes five, more are made on demand, and
 * each one returns itself through AddToSleep after its own four-second timer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class TransmuteController : MonoBehaviour
{
    [SerializeField] GameObject deckGo;
    SimpleSpawner simpleSpawner;
    GameManager gameManager;
    EnemyFigure[,] tempEfs;
    Vector3 tempPos;
    [SerializeField] GameObject[] prefabTraps;
    [SerializeField][Tooltip("Ловушка которая будет появлятся вместо барикад при выборе клана Охотников")]
    GameObject prefabSpikeTrap;
    [Tooltip("Указать ссылку на индикатор Трансмутации")]
    [SerializeField] GameObject indicatorPrefab;
    [Tooltip("Указать ссылку на носителя индикаторов, чтобы не засорять иерархию")]
    [SerializeField] Transform anchor;

    List<EnemyFigure> preparedBarricades;

    GameObject tGo;
    List<TransmuteIndicator> sleepingIndicators;
    TransmuteIndicator tTransMuteIndicator;


    private void Start()
    {
        simpleSpawner = deckGo.GetComponent<SimpleSpawner>();
        gameManager = deckGo.GetComponent<GameManager>();
        // For set index 6, the trap list is replaced by the single spike trap prefab, so the
        // random pick always lands on it.
        if (Store.FIGURE_SET_INDEX == 6) // Охотники - «задействуем шипы вместо барикад»
        {
            prefabTraps = new GameObject[1];
            prefabTraps[0] = prefabSpikeTrap;
        }
        preparedBarricades = new List<EnemyFigure>();
        sleepingIndicators = new List<TransmuteIndicator>();
        for (int a = 0; a < 5; a++)
        {
            CreateTransmuteSphere();
        }
    }
    private void CreateTransmuteSphere()
    {
        tGo = Instantiate(indicatorPrefab);
        tGo.transform.SetParent(anchor);
        tTransMuteIndicator = tGo.GetComponent<TransmuteIndicator>();
        tTransMuteIndicator.DelayedStart(this);
        sleepingIndicators.Add(tGo.GetComponent<TransmuteIndicator>());
        tGo.SetActive(false);
    }
    public void Transmute()
    {
        tempEfs = simpleSpawner.ENEMY_FIGURES;
        // Clearing here keeps barricades from an earlier call out of this pass.
        preparedBarricades.Clear(); // на всякий случай
        AudioRepository.PlaySound("Summon");
        for (int a = 0; a < 8; a++)
        {
            for (int b = 0; b < 22; b++)
            {
                if (tempEfs[a,b] != null && tempEfs[a, b].FIGURE == Figure.Barricade)
                {
                    preparedBarricades.Add(tempEfs[a, b]);
                    tempPos = tempEfs[a, b].transform.position;
                    tempPos.y = 1.95f;
                    ActivateIndicator(tempPos);
                }
            }
        }
        // With no barricades there is nothing to replace, so the move returns after 0.2 seconds
        // instead of waiting four.
        if (preparedBarricades.Count == 0)
        {
            Invoke("GiveMoveToPlayer",0.2f);
            return;
        }
        Invoke("ClearPreparedBarricades", 4);
    }
    private void ActivateIndicator(Vector3 pos)
    {        
        if (sleepingIndicators.Count > 0)
        {
            UseTransmuteSphere(pos);
            return;
        }
        // When the pool is empty, a new indicator is created and added to the sleeping list, so
        // the following use always finds one.
        CreateTransmuteSphere();
        UseTransmuteSphere(pos);
    }

    private void UseTransmuteSphere(Vector3 pos)
    {
        sleepingIndicators[0].transform.position = pos;
        sleepingIndicators[0].gameObject.SetActive(true);
        sleepingIndicators[0].Activate();
        sleepingIndicators.RemoveAt(0); // удаляем из списка использованного индикатора спящих
    }

    private void ClearPreparedBarricades()
    {
        foreach (EnemyFigure b in preparedBarricades)
        {
            tempPos = b.transform.position;
            tempPos.y = 1.495f;
            b.Execute(DeactivateStatus.outOfBorder);
            // Random.Range with integer bounds excludes the upper bound, so any index from 0 to
            // Length minus 1 may be chosen.
            simpleSpawner.EspecialTrapSet(tempPos, prefabTraps[Random.Range(0, prefabTraps.Length)]);
        }
        Invoke("GiveMoveToPlayer", 0.2f);
    }
    public void AddToSleep(TransmuteIndicator tMi) // это для индикаторов
    {
        sleepingIndicators.Add(tMi);
    }
    private void GiveMoveToPlayer()
    {
        gameManager.GiveMoveToPlayer();
    }   
}
