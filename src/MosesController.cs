/*
 * Runs a column-by-column push that moves enemy figures on the spawner's grid away from the centre
 * rows toward rows 0 and 7. Start must have cached the spawner before Activate is called. For each
 * of the columns 1–21 the coroutine moves the figures in both halves and then waits 0.03 s. At the
 * end it either hands the turn to the player or turns colliders back on and checks the button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MosesController : MonoBehaviour
{
    [SerializeField]
    private GameObject deckGo;

    private SimpleSpawner simpleSpawner;
    private GameManager gameManager;

    [SerializeField]
    private GameObject mosesWall;

    /// <summary>
    /// This is the same array the spawner exposes as ENEMY_FIGURES, so changes made here show up on
    /// the spawner's grid.
    /// </summary>
    private EnemyFigure[,] eFs;
    public void Activate()
    {
        eFs = simpleSpawner.ENEMY_FIGURES;
        StartCoroutine(AirWall());
    }
    private void Start()
    {
        gameManager = deckGo.GetComponent<GameManager>();
        simpleSpawner = deckGo.GetComponent<SimpleSpawner>();
    }

    IEnumerator AirWall()
    {
        mosesWall.SetActive(true);
        for (int j = 1; j < 22; j++)
        {
            // Figures already on an edge row get RespectMove with its last flag false, so they
            // stay on their own row.
            if(eFs[0,j] != null)
            {

                eFs[0, j].RespectMove(0, true, true);
            }
            
            if(eFs[7, j] != null)
            {
                eFs[7, j].RespectMove(7, false, true);

            }


            // Rows 1–3 are moved up in ascending order, so row 1 moves into row 0 before row 2
            // moves into the slot row 1 just left.
            for (int i = 1; i < 4; i++)
            {
                if(eFs[i,j] != null)
                {
                    // The grid reference is copied one row outward; marking simpleSpawner at
                    // [i, j] clears the source slot, as eFs is the spawner's own grid.
                    eFs[i - 1, j] = eFs[i, j];
                    eFs[i, j].RespectMove(0, true, false);
                    simpleSpawner[i, j] = 1;
                }

            }

            // Rows 6–4 are moved in descending order toward row 7 for the same reason, so each
            // target slot is emptied before it is filled.
            for (int i = 6; i > 3; i--)
            {
                if(eFs[i,j] != null)
                {
                    eFs[i + 1, j] = eFs[i, j];
                    eFs[i, j].RespectMove(7, false, false);
                    simpleSpawner[i, j] = 1;
                }
            }


            yield return new WaitForSeconds(0.03f);
        }
        
        yield return new WaitForSeconds(0.5f);
        // Figure set 4 gives the move straight to the player; every other set first turns spawner
        // collider interaction back on.
        if (Store.FIGURE_SET_INDEX == 4)
        {
            gameManager.GiveMoveToPlayer();
        }
        else
        {
            simpleSpawner.InterActWithColliders(true);
            gameManager.CheckButtonPress();
        }
    }
}
