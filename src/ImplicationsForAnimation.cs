/*
 * Plays end-of-hunt animations on the hero and on the enemy figures held by the SimpleSpawner on
 * the same object. Defeat kills the hero and switches every figure out of combat. Success makes
 * the hero win and drops every non-king figure one at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static ChessClansKeeper;

public class ImplicationsForAnimation : MonoBehaviour
{
    private SimpleSpawner simpleSpawner;
    private EnemyFigure[,] ef;
    private PlayerHunter playerHunter;

    void Start()
    {
        simpleSpawner = GetComponent<SimpleSpawner>();
        playerHunter = GetComponentInChildren<PlayerHunter>();
    }

    public void Defeat()
    {
        playerHunter.HeroDead();
        StartCoroutine(NonCombatAllBlackFigure());
    }
    public void HeroWin()
    {
        playerHunter.HeroWin();
    }
    private IEnumerator NonCombatAllBlackFigure()
    {
        ef = simpleSpawner.ENEMY_FIGURES;
        for (int row = 0; row < ef.GetLength(0); row++)
        {
            for (int column = 0; column < ef.GetLength(1); column++)
            {
                if (ef[row, column] != null)
                {
                    ef[row, column].FigureNonCombat();
                    // A zero-second wait still suspends the coroutine, which spreads the figure
                    // changes over successive frames.
                    yield return new WaitForSeconds(0f);
                }
            }
        }
    }
    public void HuntSucsess()
    {
        HeroWin();
        StartCoroutine(DropAllBlackFigure());

    }
    private IEnumerator DropAllBlackFigure()
    {
        ef = simpleSpawner.ENEMY_FIGURES;
        // The fixed 10 by 10 bounds match the board arrays; each drop takes 0.6 seconds, and the
        // body-drop sound plays 0.2 seconds in.
        for (int row = 0; row < 10; row++)
        {
            for (int column = 0; column < 10; column++)
            {
                if (ef[row, column] != null && ef[row, column].FIGURE != Figure.King)
                {
                    ef[row, column].FigureDead();
                    yield return new WaitForSeconds(0.2f);
                    AudioRepository.PlaySound("BodyDrop");
                    yield return new WaitForSeconds(0.4f);
                }
            }
        }
    }
}
