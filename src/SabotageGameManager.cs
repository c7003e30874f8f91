using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sabotage-mode game manager: the player's piece is placed by another script, then player and CPU
/// turns alternate.
/// </summary>
public class SabotageGameManager : GameManager
{

    [SerializeField] protected SabotagePlayer sabotagePlayer;

    SabotageSearching sabotageSearching;


    /// <summary>
    /// для старта, когда фигура игрока создна в другом скрипте. Использовать вместо базового, в моём случае в классе наследнике базового
    /// </summary>
    /// <param name="hero">фигура игрока</param>
    /// <param name="heroPosition">позиция фигуры игрока</param>
    public void DelayedStart(Figure hero, Vector2 heroPosition)
    {
        simpleSpawner = GetComponent<SimpleSpawner>();
        sabotageSearching = GetComponent<SabotageSearching>();

        targetsController = GetComponent<TargetsController>();

        enemyAtack = GetComponent<EnemyAtack>();

        reflector = GetComponent<Reflector>();
        figureBattleIndicator = GetComponent<FigureBattleIndicator>();

        cameraMoverSimple = GetComponent<CameraMoverSimple>();

        tt = new List<Vector2>();

        sabotagePlayer.FIGURE = hero;
        // Grid to world: a cell is 1.1 units apart, the x axis shifted by -4, at a fixed height of
        // 1.6; heroPosition.y is the column.
        sabotagePlayer.transform.position = new Vector3(heroPosition.y * 1.1f - 4f, 1.6f, heroPosition.x * 1.1f);
        sabotagePlayer.XPOS = (int)heroPosition.y;
        sabotagePlayer.ZPOS = (int)heroPosition.x;

        GiveMoveToPlayer();
    }

    /// <summary>
    /// опреляет возможные ходы игрока и высвечивает их используя массив cages[,] мест ходов в SimpleSpawner
    /// проверка ходов в классе SabotageSearching
    /// </summary>
    public override void GiveMoveToPlayer()
    {
        if (targetsController.COINS_ADDED) return;
            // The previous targets are cleared before the new list is built so that no stale
            // squares stay lit.
            tt.Clear();

            cagesScripts = GetComponent<SimpleSpawner>().CAGES;
            tt = sabotageSearching.avaiableCoordinates(sabotagePlayer.FIGURE, sabotagePlayer.XPOS, sabotagePlayer.ZPOS);

            isBlinking = true;
            foreach (Vector2 vtr in tt)
            {
                // The cage stores its own board coordinate so that a click can pass it back to
                // ActivateMoving.
                cagesScripts[(int)vtr.x, (int)vtr.y].PosInArray = vtr;
            }
            StartCoroutine(HighlightPossibleMoves());
        
    }

    /// <summary>
    /// vtr is (row, column); for example (2, 5) moves to world x = 5*1.1-4 = 1.5, z = 2.2.
    /// </summary>
    public override void ActivateMoving(Vector2 vtr)
    {
        float xAx = vtr.x * 1.1f;
        float zAx = vtr.y * 1.1f - 4f;

        sabotagePlayer.XPOS = (int)vtr.y;
        sabotagePlayer.ZPOS = (int)vtr.x;

        sabotagePlayer.ChangePosition(new Vector2(zAx , xAx ));
    }

    /// <summary>
    /// проверки хода врага в классе SimpleSpawner для его фигур и хода черной горы, затем делает ход черной горы
    /// </summary>

    public override void GiveMoveToCPU()
    {
        // Each enemy receives the running attack count, so it knows how many attacks were already
        // claimed before it.
        Vector2 v2 = new Vector2(sabotagePlayer.ZPOS, sabotagePlayer.XPOS);
        numberOfAtack = 0;

        for (int ii = 0; ii < 10; ii++)
        {
            for (int jj = 0; jj < 10; jj++)
            {
                if (simpleSpawner.ENEMY_FIGURES[ii, jj] != null)
                {
                    if (simpleSpawner.ENEMY_FIGURES[ii, jj].CheckOporitunity(new Vector2(ii, jj), v2, numberOfAtack))
                    {
                        numberOfAtack++;
                    }
                }
            }
        }
        // With no attacker the turn goes straight back to the player; otherwise the black piece is
        // removed and its attack plays out.
        if (numberOfAtack == 0)
        {
            GiveMoveToPlayer();
            return;
        }
        enemyAtack.RemoveBlackFigureFromArray();

    }

    /// <summary>
    /// Запускает камеру на анимации по концу уровня
    /// </summary>
    /// <param name="status"></param>
    public override void EndGameCameraMoving(EndGameType status)
    {
        if (status == EndGameType.infinityWin)
        {
            cameraMoverSimple.Win(new Vector2Int(sabotagePlayer.ZPOS, sabotagePlayer.XPOS));
            return;
        }
        cameraMoverSimple.Defeat(new Vector2Int(sabotagePlayer.ZPOS, sabotagePlayer.XPOS));
        return;
    }
}
