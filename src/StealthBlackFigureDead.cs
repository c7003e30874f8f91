/*
 * Kills every enemy figure except kings, one at a time, scanning the grid row by row in a
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StealthBlackFigureDead : MonoBehaviour //стелс нанизывает черные фигуры на колья при поимке короля
{
    private StealthSpamer stealthSpamer;
    private EnemyFigure[,] ef;

    private void Start()
    {
        stealthSpamer = GetComponent<StealthSpamer>();
    }

    public void BlackFigureFallDown()
    {
        StartCoroutine(DropAllBlackFigure());
    }

    private IEnumerator DropAllBlackFigure()
    {
        ef = stealthSpamer.ENEMY_FIGURES;
        for(int i = 0; i < 10; i++)
        {
            for(int j = 0; j < 10; j++)
            {
                if(ef[i,j] != null && ef[i,j].FIGURE != Figure.King)
                {
                    // Each figure takes 0.6 s: the drop sound plays 0.2 s after FigureDead, and
                    // the next figure waits another 0.4 s.
                    ef[i, j].FigureDead();
                    yield return new WaitForSeconds(0.2f);
                    AudioRepository.PlaySound("BodyDrop");
                    yield return new WaitForSeconds(0.4f);
                }
            }
        }
    }
}
