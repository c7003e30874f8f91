using UnityEngine;

/// <summary>
/// Wakes enemy figures by hiding their Z marker and switching them into combat; subclasses may
/// override the bulk and far-wake paths.
/// </summary>
public class FigureWakeer : MonoBehaviour
{
    [SerializeField] protected SimpleSpawner simpleSpawner = null;

    public virtual void WakeBlackFigures(int z, EnemyFigure[,] enemyFigures)
    {
        // Only columns 8 up to 8+z are woken, across all 8 rows; z of zero or less wakes nothing.
        for (int i = 0; i < 8; i++)
        {
            for (int j = 8; j < (8 + z); j++)
            {
                if (enemyFigures[i, j] != null)
                {
                    enemyFigures[i, j].HideZ();
                    enemyFigures[i, j].FigureCombat();
                }
            }
        }
    }

    public void WakeEnemy(EnemyFigure eFs)
    {
        eFs.HideZ();
        eFs.FigureCombat();
    }

    public virtual void WakeFarEnemy(EnemyFigure eFs)
    {
    }

    /// <summary>
    /// The figure is spawned first, so the grid cell read next must already hold it.
    /// </summary>
    public virtual void EntrapmentWakeEnemy(int i, int j, Figure figure)
    {
        simpleSpawner.SimpleEnemySpawn(i, j, figure);
        simpleSpawner.ENEMY_FIGURES[i, j].HideZ();
        simpleSpawner.ENEMY_FIGURES[i, j].FigureCombat();
    }
}
