/*
 * Runs a taunt. After a battle cry and a half-second delay, every Pawn on the board is killed one
 * by one. Then the killed pawns are removed if the set is animated, a laugh plays and the turn
 * returns to the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TauntController : MonoBehaviour
{
    private SimpleSpawner simpleSpawner;
    private GameManager gameManager;

    [Tooltip("Указать ссылку на доску")]
    [SerializeField]
    private GameObject deckGo;

    private List<EnemyFigure> allEnemies;
    private List<EnemyFigure> cowards;
    private List<EnemyFigure> frightened;

    private EnemyFigure[,] temp;

    private bool animated;

    // Start is called before the first frame update
    void Start()
    {
        simpleSpawner = deckGo.GetComponent<SimpleSpawner>();
        gameManager = deckGo.GetComponent<GameManager>();
    }

    public void Taunt()
    {
        AudioRepository.PlaySound("BattleCry");
        Invoke(nameof(DestoyCowards), 0.5f);
    }

    private void DestoyCowards()
    {
        temp = simpleSpawner.ENEMY_FIGURES;
        allEnemies = new List<EnemyFigure>();
        cowards = new List<EnemyFigure>();

        // Scans the whole grid, 8 columns by 23 rows.
        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 23; j++)
            {
                if (temp[i, j] != null)
                {
                    if (temp[i, j].FIGURE == Figure.Pawn)
                    {
                        cowards.Add(temp[i, j]);
                    }

                }
            }
        }

        StartCoroutine(SuccessivelyKillAllCowards());
    }

    IEnumerator SuccessivelyKillAllCowards()
    {
        frightened = new List<EnemyFigure>();
        // FIGURE_SET_INDEX values 2 through 18 get the slower, animated sequence with a body-drop
        // sound.
        if (Store.FIGURE_SET_INDEX < 2 || Store.FIGURE_SET_INDEX > 18)
        {
            animated = false;
        }
        else
        { 
            animated = true; 
        }

        float tauntStartTime = Time.time;
        while (cowards.Count > 0)
        {
            // Pawns are taken from the end of the list, so RemoveAt never shifts elements.
            cowards[cowards.Count - 1].FigureDead();
            frightened.Add(cowards[cowards.Count - 1]);
            cowards.RemoveAt(cowards.Count - 1);

            if (animated)
            {
                yield return new WaitForSeconds(0.2f);
                AudioRepository.PlaySound("BodyDrop");
                yield return new WaitForSeconds(0.3f);
            }
            else
            {
                yield return new WaitForSeconds(0.2f);
            }

        }

        // Pads the taunt to about 4 s from its start. Five animated pawns take 2.5 s, which leaves
        // 1.5 s; if killing took longer than 4 s, the wait ends without further delay.
        yield return new WaitForSeconds(4.0f - (Time.time - tauntStartTime));

        if (animated)
        {
            for (int i = 0; i < frightened.Count; i++)
            {
                // Only animated sets remove the dead pawns, and they do it at this point.
                frightened[i].DeffredDisapper();
            }
        }

        AudioRepository.LaugtherSound();

        yield return new WaitForSeconds(0.2f);

        gameManager.GiveMoveToPlayer();

    }
}
