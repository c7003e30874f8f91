/*
 * Decides whether an enemy piece on a board cell can strike the player's cell, using chess-like
 * moves that reach sideways or toward lower Z rows and never toward higher ones. CanAtackPlayer
 * refreshes eF from the SimpleSpawner, truncates both positions to integer cells and dispatches on
 * Figure to one move check. A check that succeeds queues the attacker's cell through
 * AddFigureOnDelete. RemoveBlackFigureFromArray later nulls every queued cell in eF and empties
 * the queue, so it must follow the CanAtackPlayer calls of a round. The warlock case calls into
 * BossSpamer instead and never reports an attack.
 */
using UnityEngine;
using System.Collections.Generic;


public class EnemyAtack : MonoBehaviour
{
    protected SimpleSpawner simpleSpawner;
    /// <summary>
    /// Indexed as [x, z]; a null cell is empty, and any non-null cell stops a sliding scan before
    /// the player's cell is tested.
    /// </summary>
    protected EnemyFigure[,] eF;                    // это массив из 8 на 8 где в каждой клетке есть фигурка (или нет)
    protected List<Vector2> onRemove;               //контейнер для токов перед объявлением бэк фигуры из игры эти координаты нужно будет удалить из массива EnemyFigure[,]

    // ссылка на кэрриер для Колдуна
    [SerializeField]
    private GameObject controllerCarrier;
    /// <summary>
    /// Assigned only when SturmModificator.WARLOCK is set at Start; WarlockMoves calls it.
    /// </summary>
    private BossSpamer bossSpamer;
   
    private bool blindQweens;                       // у них нет перспективы как у Жнеца
    /// <summary>
    /// Scan bounds for blind queens: BlindElephantMoves sets leftLimit (inclusive) and rightLimit
    /// (exclusive), and BlindTowerMoves reuses both and sets forwardLimit itself.
    /// </summary>
    private int leftLimit;
    private int rightLimit;
    private int forwardLimit;
    // ------------------------------------------   
    public bool BLIND_QWEENS
    {
        get { return blindQweens; }
        set { blindQweens = value; }
    }
    // -------------------------------------------
    public virtual void Start()
    {
        simpleSpawner = GetComponent<SimpleSpawner>();
        onRemove = new List<Vector2>();   
        if (SturmModificator.WARLOCK) { bossSpamer = controllerCarrier.GetComponent<BossSpamer>(); }
    }
   
    /// <summary>
    /// Vector2.y carries the Z row, and the int casts truncate. A true result always means the
    /// attacker's cell was added to onRemove.
    /// </summary>
    public virtual bool CanAtackPlayer(Figure figure, Vector2 blackPos, Vector2 playerPos)
    {
        eF = simpleSpawner.ENEMY_FIGURES;
       
       int playerX = (int) playerPos.x;
       int playerZ = (int)playerPos.y;
       int blackX = (int)blackPos.x;
       int blackZ = (int)blackPos.y;

        switch (figure)
        {
            case Figure.Pawn:
                return PawnMoves(playerX, playerZ, blackX, blackZ);
               
            case Figure.Bishop:
                return ElephantMoves(playerX, playerZ, blackX, blackZ);
               
            case Figure.Knight:
                return HorseMoves(playerX, playerZ, blackX, blackZ);
               
            case Figure.Rook:
                return TowerMoves(playerX, playerZ, blackX, blackZ);
               
            case Figure.King:
                return KingMoves(playerX, playerZ, blackX, blackZ);
               
            case Figure.Qween:
                return QweenMoves(playerX, playerZ, blackX, blackZ);
            case Figure.Warlock:
                return WarlockMoves(playerX,playerZ,blackX,blackZ);
            // Figure values without a case can never attack.
            default:
                return false;
        }
}

    /// <summary>
    /// The player must be one row lower and one column to either side; for example, a pawn at (4,5)
    /// hits only (3,4) or (5,4).
    /// </summary>
    private bool PawnMoves(int playerX, int playerZ, int blackX, int blackZ)
    {
        if (blackZ - 1 == playerZ) // помним, что коорд. игрока - это его ноги. В случае с черной фигурой - это само основание
        {
            if (blackX - 1 == playerX || blackX + 1 == playerX)
            {
                return AddFigureOnDelete(blackX, blackZ);
            }
        }

        return false;
    }

   
    /// <summary>
    /// Scans the two diagonals toward lower Z, one step at a time (x±1, z−1), stopping at row −1,
    /// the board edge or the first occupied cell. For example, from (3,2) the left scan visits
    /// (2,1) and (1,0), then stops when z would reach −1.
    /// </summary>
    private bool ElephantMoves(int playerX, int playerZ, int blackX, int blackZ)
    {

        int scoreZ = blackZ;
        for (int scoreX = blackX - 1; scoreX >= 0; scoreX--)
        {
            scoreZ--;
            if (scoreZ == -1)
            {
                break;
            }
            // The blocking test comes before the player test, so a non-null entry on the player's
            // own cell also ends the scan.
            if (eF[scoreX, scoreZ] != null)
            {
                break;
            }
            if (playerX == scoreX && playerZ == scoreZ)
            {
                return AddFigureOnDelete(blackX, blackZ);
            }

        }



        scoreZ = blackZ;
        for (int scoreX = blackX + 1; scoreX < 8; scoreX++)
        {
            scoreZ--;
            if (scoreZ == -1)
            {
                break;
            }
            if (eF[scoreX, scoreZ] != null)
            {
                break;
            }
            if (playerX == scoreX && playerZ == scoreZ)
            {

                return AddFigureOnDelete(blackX, blackZ);
            }
        }


        return false;
    }

    /// <summary>
    /// Only the four forward L-jumps are tested, with no blocking check, since a jump passes over
    /// other pieces.
    /// </summary>
    private bool HorseMoves(int playerX, int playerZ, int blackX, int blackZ)
    {
        if (playerX == blackX - 2 && playerZ == blackZ - 1)
        {
            return AddFigureOnDelete(blackX, blackZ);
        }
        if (playerX == blackX - 1 && playerZ == blackZ - 2)
        {
            return AddFigureOnDelete(blackX, blackZ);
        }
        if (playerX == blackX + 1 && playerZ == blackZ - 2)
        {
            return AddFigureOnDelete(blackX, blackZ);
        }
        if (playerX == blackX + 2 && playerZ == blackZ - 1)
        {
            return AddFigureOnDelete(blackX, blackZ);
        }

        return false;
    }

    /// <summary>
    /// On the same row it scans both directions; in the same column it scans only toward lower Z.
    /// Any other relation returns false.
    /// </summary>
    private bool TowerMoves(int playerX, int playerZ, int blackX, int blackZ)
    {
        if (playerZ == blackZ)
        {
            for (int scoreX = blackX - 1; scoreX >= 0; scoreX--)
            {
                if (eF[scoreX, blackZ] != null)
                {
                    break;
                }
                if (scoreX == playerX)
                { return AddFigureOnDelete(blackX, blackZ); }

            }
            for (int scoreX = blackX + 1; scoreX < 8; scoreX++)
            {
                if (eF[scoreX, blackZ] != null)
                {
                    break;
                }
                if (scoreX == playerX)
                { return AddFigureOnDelete(blackX, blackZ); }
            }

        }
        else if (playerX == blackX)
        {
            for (int scoreZ = blackZ - 1; scoreZ >= 0; scoreZ--)
            {
                if (eF[blackX, scoreZ] != null)
                {
                    break;
                }
                if (scoreZ == playerZ)
                { return AddFigureOnDelete(blackX, blackZ); }
            }

        }

        return false;
    }

    /// <summary>
    /// Five neighbours are tested: both sides and the three cells one row lower. Cells at higher Z
    /// are never reached.
    /// </summary>
    private bool KingMoves(int playerX, int playerZ, int blackX, int blackZ)
    {
        if (playerX == blackX - 1 && playerZ == blackZ)
        {
            return AddFigureOnDelete(blackX, blackZ);
        }
        if (playerX == blackX - 1 && playerZ == blackZ - 1)
        {
            return AddFigureOnDelete(blackX, blackZ);
        }
        if (playerX == blackX && playerZ == blackZ - 1)
        {
            return AddFigureOnDelete(blackX, blackZ);
        }
        if (playerX == blackX + 1 && playerZ == blackZ - 1)
        {
            return AddFigureOnDelete(blackX, blackZ);
        }
        if (playerX == blackX + 1 && playerZ == blackZ)
        {
            return AddFigureOnDelete(blackX, blackZ);
        }

        return false;
    }

    /// <summary>
    /// Because of ||, the straight-line check runs only when the diagonal check fails. In blind
    /// mode this order is required, because BlindElephantMoves sets the leftLimit and rightLimit
    /// that BlindTowerMoves reads.
    /// </summary>
    private bool QweenMoves(int playerX, int playerZ, int blackX, int blackZ)
    {
        if (!blindQweens)
        {
            return (ElephantMoves(playerX, playerZ, blackX, blackZ) || TowerMoves(playerX, playerZ, blackX, blackZ));
        }
        else
        {
          return (BlindElephantMoves(playerX, playerZ, blackX, blackZ) || BlindTowerMoves(playerX, playerZ, blackX, blackZ));
        }
    }

    private bool BlindElephantMoves(int playerX, int playerZ, int blackX, int blackZ)
    {

        // Reach is three cells on each side. For blackX=2, 2−3 is not >0, so leftLimit=0 and
        // rightLimit=6, and the right scan covers 3, 4 and 5. For blackX=5, leftLimit=2 and
        // rightLimit=8.
        if (blackX-3>0){leftLimit = blackX - 3;}
          else
        {leftLimit = 0;  }

        if (blackX+3<8) { rightLimit = blackX + 4;}
        else
        { rightLimit = 8;}


        int scoreZ = blackZ;
        for (int scoreX = blackX - 1; scoreX >= leftLimit; scoreX--)
        {
            scoreZ--;
            if (scoreZ == -1)
            {
                break;
            }
            if (eF[scoreX, scoreZ] != null)
            {
                break;
            }
            if (playerX == scoreX && playerZ == scoreZ)
            {
                return AddFigureOnDelete(blackX, blackZ);
            }

        }

        scoreZ = blackZ;
        for (int scoreX = blackX + 1; scoreX <rightLimit; scoreX++)
        {
            scoreZ--;
            if (scoreZ == -1)
            {
                break;
            }
            if (eF[scoreX, scoreZ] != null)
            {
                break;
            }
            if (playerX == scoreX && playerZ == scoreZ)
            {

                return AddFigureOnDelete(blackX, blackZ);
            }
        }

        return false;
    }

    private bool BlindTowerMoves(int playerX, int playerZ, int blackX, int blackZ)
    {
        // An inclusive forward bound three rows ahead; for blackZ=6 the column scan visits 5, 4
        // and 3.
        if (blackZ - 3 > 0) { forwardLimit = blackZ - 3; }
        else {  forwardLimit = 0;  }

        if (playerZ == blackZ)
        {
            for (int scoreX = blackX - 1; scoreX >= leftLimit; scoreX--)
            {
                if (eF[scoreX, blackZ] != null)
                {
                    break;
                }
                if (scoreX == playerX)
                { return AddFigureOnDelete(blackX, blackZ); }

            }
            for (int scoreX = blackX + 1; scoreX < rightLimit; scoreX++)
            {
                if (eF[scoreX, blackZ] != null)
                {
                    break;
                }
                if (scoreX == playerX)
                { return AddFigureOnDelete(blackX, blackZ); }
            }

        }
        else if (playerX == blackX)
        {
            for (int scoreZ = blackZ - 1; scoreZ >= forwardLimit; scoreZ--)
            {
                if (eF[blackX, scoreZ] != null)
                {
                    break;
                }
                if (scoreZ == playerZ)
                { return AddFigureOnDelete(blackX, blackZ); }
            }

        }

        return false;
    }


    /// <summary>
    /// Always returns true, so each move check can return its result directly. Duplicate cells are
    /// not filtered, and nulling the same cell twice has the same effect as nulling it once.
    /// </summary>
    protected bool AddFigureOnDelete(int x, int y)
    {
        onRemove.Add(new Vector2(x, y));
        return true;
    }

    /// <summary>
    /// Writes into the eF array that CanAtackPlayer last fetched, then clears the queue so the next
    /// round starts empty.
    /// </summary>
    public void RemoveBlackFigureFromArray()
    {
        foreach (Vector2 v in onRemove)
        {
            eF[(int)v.x, (int)v.y] = null;
        }
        onRemove.Clear();
    }

    /// <summary>
    /// Fires when the warlock is one column to the player's left or right in the same row or one
    /// row higher, or directly one row higher in the same column. It returns false in every case,
    /// so the warlock is never queued in onRemove, and bossSpamer must already be assigned.
    /// </summary>
    private bool WarlockMoves(int playerX, int playerZ, int blackX, int blackZ)
    {
        if (playerX - 1 == blackX)
        {
            if (playerZ == blackZ) { bossSpamer.WarlockAttackHero();}
            else if (playerZ + 1 == blackZ) { bossSpamer.WarlockAttackHero();}
        }
        else if (playerX + 1 == blackX)
        {
            if (playerZ == blackZ) { bossSpamer.WarlockAttackHero();}
            else if (playerZ + 1 == blackZ) { bossSpamer.WarlockAttackHero();}
        }
        else if (playerX == blackX && playerZ + 1 == blackZ) { bossSpamer.WarlockAttackHero(); }


        return false;
    }

 }
