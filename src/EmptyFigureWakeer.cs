/// <summary>
/// Figure waker that wakes no black figures, sends far enemies straight into combat and spawns
/// entrapment enemies through simpleSpawner.
/// </summary>
public class EmptyFigureWakeer : FigureWakeer
{
    public override void WakeBlackFigures(int z, EnemyFigure[,] enemyFigures)
    {
    }
    public override void WakeFarEnemy(EnemyFigure eFs)
    {
        eFs.HideZ();
        eFs.FigureCombat();
    }

    public override void EntrapmentWakeEnemy(int i, int j, Figure figure)
    {
        simpleSpawner.SimpleEnemySpawn(i, j, figure);
    }

}
