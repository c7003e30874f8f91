/*
 * Picks one move for an enemy figure during a psychic turn, using chess-like rules on a grid
 * indexed as eFs[row, line] with rows 0 to 7. Every move rule returns the target as (row, line),
 * or an x of -1 when the figure cannot move, which is the value callers test. Pawns, knights,
 * bishops and queens only move toward lower lines, rooks only sideways, and kings sideways or
 * toward higher lines. Only empty cells are ever targets. Knights, bishops, kings and queens pick
 * at random among the cells they find. optionalMoves and limiter are shared scratch fields that
 * each rule resets.
 */
using UnityEngine;
using System.Collections.Generic;

public class PsychoAttack : MonoBehaviour
{
    private List<Vector2Int> optionalMoves = new List<Vector2Int>();
    private Vector2Int previousPossible;
    private bool wouldMove;
    private int limiter;

    /// <summary>
    /// line is the second grid index and row the first, so StartAttack passes its loop values as
    /// (i, j). Any figure type not handled here yields (-1, -1).
    /// </summary>
    public Vector2Int CheckAttackAbility(Figure figure, int line, int row, EnemyFigure[,] eFs, int xPlayer)
    {
        switch (figure)
        {
            case Figure.Pawn:
                return PawnMoves(line, row, eFs, xPlayer);
            case Figure.Rook:
                return RookMoves(line, row, eFs);
            case Figure.Knight:
                return KnightMoves(line, row, eFs);
            case Figure.Bishop:
                return BishopMoves(line, row, eFs);
            case Figure.King:
                return KingMoves(line, row, eFs);
            case Figure.Qween:
                return QweenMoves(line, row, eFs);
            default:
                return new Vector2Int(-1, -1);
        }
    }

    private Vector2Int PawnMoves(int line, int row, EnemyFigure[,] eFs, int playerX)
    {
        if (line == 0)
        {
            return new Vector2Int(-1, -1);
        }
        else if (line == 1)
        {
            if (eFs[row, line - 1] != null)
            {
                return new Vector2Int(-1, -1);
            }
            else if (row == playerX)
            {
                return new Vector2Int(-1, -1);
            }
            else
            {
                return new Vector2Int(row, line - 1);
            }
        }
        else
        {
            if (eFs[row, line - 1] != null)
            {
                return new Vector2Int(-1, -1);
            }
            else
            {
                return new Vector2Int(row, line - 1);
            }
        }
    }

    private Vector2Int RookMoves(int line, int row, EnemyFigure[,] eFs)
    {
        previousPossible = new Vector2Int(-1, line);
        wouldMove = false;
        if (row <= 3)
        {
            for (int i = row - 1; i > -1; i--)
            {
                if (eFs[i, line] == null)
                {
                    previousPossible.x = i;
                    wouldMove = true;
                }
                else
                {
                    // A piece blocks the way; the rook never jumps over it.
                    break;
                }
            }
            // wouldMove is set only by the first scan, so a result from that side is kept and the
            // other side is never checked.
            if (!wouldMove)
            {
                for (int i = row + 1; i < 8; i++)
                {
                    if (eFs[i, line] == null)
                    {
                        previousPossible.x = i;
                    }
                    else
                    {
                        return previousPossible;
                    }
                }
            }
        }
        else
        {
            for (int i = row + 1; i < 8; i++)
            {
                if (eFs[i, line] == null)
                {
                    previousPossible.x = i;
                    wouldMove = true;
                }
                else
                {
                    // A piece blocks the way; the rook never jumps over it.
                    break;
                }
            }
            if (!wouldMove)
            {
                for (int i = row - 1; i > -1; i--)
                {
                    if (eFs[i, line] == null)
                    {
                        previousPossible.x = i;
                    }
                    else
                    {
                        return previousPossible;
                    }
                }
            }
        }
        return previousPossible;
    }

    private Vector2Int KnightMoves(int line, int row, EnemyFigure[,] eFs)
    {
        optionalMoves.Clear();
        if (line == 0)
        {
            return new Vector2Int(-1, -1);
        }
        else if (line == 1)
        {
            if (row > 1)
            {
                if (eFs[row - 2, line - 1] == null)
                {
                    optionalMoves.Add(new Vector2Int(row - 2, line - 1));
                }
            }
            if (row < 6)
            {
                if (eFs[row + 2, line - 1] == null)
                {
                    optionalMoves.Add(new Vector2Int(row + 2, line - 1));
                }
            }
        }
        else
        {
            if (row > 1)
            {
                if (eFs[row - 2, line - 1] == null)
                {
                    optionalMoves.Add(new Vector2Int(row - 2, line - 1));
                }
            }
            if (row < 6)
            {
                if (eFs[row + 2, line - 1] == null)
                {
                    optionalMoves.Add(new Vector2Int(row + 2, line - 1));
                }
            }
            if (row > 0)
            {
                if (eFs[row - 1, line - 2] == null)
                {
                    optionalMoves.Add(new Vector2Int(row - 1, line - 2));
                }
            }
            if (row < 7)
            {
                if (eFs[row + 1, line - 2] == null)
                {
                    optionalMoves.Add(new Vector2Int(row + 1, line - 2));
                }
            }
        }
        if (optionalMoves.Count == 0)
        {
            return new Vector2Int(-1, -1);
        }
        else
        {
            // Random.Range with ints excludes the upper bound, so every listed move is equally
            // likely.
            int choice = Random.Range(0, optionalMoves.Count);
            return optionalMoves[choice];
        }
    }

    /// <summary>
    /// Lists every empty cell along both downward diagonals, then picks one at random.
    /// </summary>
    private Vector2Int BishopMoves(int line, int row, EnemyFigure[,] eFs)
    {
        optionalMoves.Clear();
        ScanBishopLeft(line, row, eFs);
        ScanBishopRight(line, row, eFs);
        if (optionalMoves.Count == 0)
        {
            return new Vector2Int(-1, -1);
        }
        else
        {
            int choice = Random.Range(0, optionalMoves.Count);
            return optionalMoves[choice];
        }
    }

    private void ScanBishopLeft(int line, int row, EnemyFigure[,] eFs)
    {
        int tempLine = line - 1;
        for (int i = row - 1; i >= 0; i--)
        {
            if (tempLine >= 0)
            {
                if (eFs[i, tempLine] == null)
                {
                    optionalMoves.Add(new Vector2Int(i, tempLine));
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
            tempLine--;
        }
    }

    private void ScanBishopRight(int line, int row, EnemyFigure[,] eFs)
    {
        int tempLine = line - 1;
        for (int i = row + 1; i < 8; i++)
        {
            if (tempLine >= 0)
            {
                if (eFs[i, tempLine] == null)
                {
                    optionalMoves.Add(new Vector2Int(i, tempLine));
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
            tempLine--;
        }
    }

    private Vector2Int KingMoves(int line, int row, EnemyFigure[,] eFs)
    {
        optionalMoves.Clear();
        if (line == 0)
        {
            if (row > 0)
            {
                if (eFs[row - 1, line] == null)
                {
                    optionalMoves.Add(new Vector2Int(row - 1, line));
                }
                if (eFs[row - 1, line + 1] == null)
                {
                    optionalMoves.Add(new Vector2Int(row - 1, line + 1));
                }
                if (eFs[row, line + 1] == null)
                {
                    optionalMoves.Add(new Vector2Int(row, line + 1));
                }
            }
            if (row < 7)
            {
                if (eFs[row + 1, line] == null)
                {
                    optionalMoves.Add(new Vector2Int(row + 1, line));
                }
                if (eFs[row + 1, line + 1] == null)
                {
                    optionalMoves.Add(new Vector2Int(row + 1, line + 1));
                }
            }
        }
        else
        {
            if (row > 0)
            {
                if (eFs[row - 1, line] == null)
                {
                    optionalMoves.Add(new Vector2Int(row - 1, line));
                }
                if (eFs[row - 1, line + 1] == null)
                {
                    optionalMoves.Add(new Vector2Int(row - 1, line + 1));
                }
            }
            if (row < 7)
            {
                if (eFs[row + 1, line] == null)
                {
                    optionalMoves.Add(new Vector2Int(row + 1, line));
                }
                if (eFs[row + 1, line + 1] == null)
                {
                    optionalMoves.Add(new Vector2Int(row + 1, line + 1));
                }
            }
            if (eFs[row, line + 1] == null)
            {
                optionalMoves.Add(new Vector2Int(row, line + 1));
            }
        }
        if (optionalMoves.Count == 0)
        {
            return new Vector2Int(-1, -1);
        }
        else
        {
            int choice = Random.Range(0, optionalMoves.Count);
            return optionalMoves[choice];
        }
    }

    /// <summary>
    /// Combines short diagonal scans with a straight downward scan, each reaching at most three
    /// cells, and picks one found cell at random. The scans share limiter, so each one sets it
    /// before its loop.
    /// </summary>
    private Vector2Int QweenMoves(int line, int row, EnemyFigure[,] eFs)
    {
        optionalMoves.Clear();
        ScanQweenLeft(line, row, eFs);
        ScanQweenRight(line, row, eFs);
        ScanQweenDown(line, row, eFs);
        if (optionalMoves.Count == 0)
        {
            return new Vector2Int(-1, -1);
        }
        else
        {
            int choice = Random.Range(0, optionalMoves.Count);
            return optionalMoves[choice];
        }
    }

    /// <summary>
    /// limiter is the exclusive end row, giving at most three steps right, capped at row 7.
    /// Example: row 2 gives limiter 6 and checks rows 3, 4 and 5, one line lower each step; row 5
    /// gives 8 and checks rows 6 and 7.
    /// </summary>
    private void ScanQweenRight(int line, int row, EnemyFigure[,] eFs)
    {
        int tempLine = line - 1;
        if (row > 3)
        {
            limiter = 8;
        }
        else
        {
            limiter = row + 4;
        }
        for (int i = row + 1; i < limiter; i++)
        {
            if (tempLine >= 0)
            {
                if (eFs[i, tempLine] == null)
                {
                    optionalMoves.Add(new Vector2Int(i, tempLine));
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
            tempLine--;
        }
    }

    private void ScanQweenLeft(int line, int row, EnemyFigure[,] eFs)
    {
        int tempLine = line - 1;
        if (row < 4)
        {
            limiter = 0;
        }
        else
        {
            limiter = row - 3;
        }
        for (int i = row - 1; i >= limiter; i--)
        {
            if (tempLine >= 0)
            {
                if (eFs[i, tempLine] == null)
                {
                    optionalMoves.Add(new Vector2Int(i, tempLine));
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
            tempLine--;
        }
    }

    private void ScanQweenDown(int line, int row, EnemyFigure[,] eFs)
    {
        if (line < 4)
        {
            limiter = 0;
        }
        else
        {
            limiter = line - 3;
        }
        for (int i = line - 1; i >= limiter; i--)
        {
            if (eFs[row, i] == null)
            {
                optionalMoves.Add(new Vector2Int(row, i));
            }
            else
            {
                return;
            }
        }
    }
}
