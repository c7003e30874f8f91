/*
 * Picks a random enemy variant and hands it to SimpleSpawner for the given column and depth.
 * DelayedStart must run first to supply both collaborators.
 */
using UnityEngine;



public class FigureSpamerAssistant : MonoBehaviour
{

    protected SimpleSpawner simpleSpawner;
    protected EnemyRepository enemyRepository;

    public void DelayedStart(SimpleSpawner sS, EnemyRepository eR)
    {
        simpleSpawner = sS;
        enemyRepository = eR;
    }

    public virtual void PrepareFigureSpam(int xFigure, float zPos)
    {
        // The int overload of Random.Range excludes the upper bound, so any VARIANTS entry can be
        // chosen.
        Figure figureVariant = enemyRepository.VARIANTS[Random.Range(0, enemyRepository.VARIANTS.Count)];
        simpleSpawner.SimpleEnemySpawn(xFigure, zPos, figureVariant);
    }
}
