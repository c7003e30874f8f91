/*
 * Lists the empty board cells a patrolling enemy figure could move to on the 10 by 10 grid of
 * enemy figures held by StealthSpamer. avaiableCoordinates refreshes the grid, splits the
 * coordinate into row z and column x, and dispatches on the figure. Bishop, Knight, Rook and Queen
 * get their own move generators, while any other figure gets a new empty list. Every generator
 * appends to one shared list that is cleared at the start of each call and returned as is, so a
 * caller must use the result before asking again. A cell holding any figure stops or rejects a
 * move, so no captures are listed.
 */
using System.Collections.Generic;
using UnityEngine;

public class PatrolPathfinding : MonoBehaviour //логика кружения
{
    private StealthSpamer stealthSpamer;
    /// <summary>
    /// Re-read on every request so moves made since the last call are seen.
    /// </summary>
    private EnemyFigure[,] EF;
    /// <summary>
    /// Shared result buffer; every move generator adds to it and returns it rather than a copy.
    /// </summary>
    private List<Vector2> temp;
    private void Awake()
    {
        stealthSpamer = GetComponent<StealthSpamer>();
        temp = new List<Vector2>();
    }
    public List<Vector2> avaiableCoordinates(Figure f, Vector2 cor)
    {
        temp.Clear();
        EF = stealthSpamer.ENEMY_FIGURES;
        // Vector2.x is the first array index (z) and Vector2.y the second (x); results use the
        // same order.
        int z = (int)cor.x;
        int x = (int)cor.y;
        switch (f)
        {
            case Figure.Bishop:
                return BishopMoves(z, x);
            case Figure.Knight:
                return HorseMoves(z, x);
            case Figure.Rook:
                return TowerMoves(z,x);
            case Figure.Qween:
                return QweenMoves(z, x);
            default:
                // Any other figure gets no moves, and this is a fresh list, not the shared buffer.
                return new List<Vector2>();
        }
    }

    /// <summary>
    /// Adds the target only if no figure stands there; callers must pass only in-range cells, since
    /// there is no bounds check here.
    /// </summary>
    private void CheckKnightTurn(int z, int x)
    {
        if (EF[z, x] == null)
        {
            temp.Add(new Vector2(z, x));
        }
    }

    /// <summary>
    /// Instead of bounds-checking, the board is split by row (0, 1, 8, 9 or middle) and then by
    /// column, and each case lists only the knight jumps that stay on the board. E.g. from (1,0)
    /// only (3,1), (2,2) and (0,2) fit, while the middle case tries all eight.
    /// </summary>
    private List<Vector2> HorseMoves(int z, int x)
    {
        if (z == 0)
        {
            if(x == 0)//1. Углы
            {
                CheckKnightTurn(2, 1);
                CheckKnightTurn(1, 2);
            }
            else if(x == 1)
            {
                CheckKnightTurn(2, 0);
                CheckKnightTurn(2, 2);
                CheckKnightTurn(1, 3);
            }
            else if (x == 8)
            {
                CheckKnightTurn(1, 6);
                CheckKnightTurn(2, 7);
                CheckKnightTurn(2, 9);
            }
            else if (x == 9)
            {
                CheckKnightTurn(1, 7);
                CheckKnightTurn(2, 8);
            }
            else //2. вдоль
            {
                // Row 0 with columns 2 to 7: only the four forward jumps stay on the board.
                CheckKnightTurn(z + 1, x - 2);
                CheckKnightTurn(z + 2, x - 1);
                CheckKnightTurn(z + 2, x + 1);
                CheckKnightTurn(z + 1, x + 2);
            }
        }
        else if(z == 1)
        {
            if(x == 0)
            {
                CheckKnightTurn(3, 1);
                CheckKnightTurn(2, 2);
                CheckKnightTurn(0, 2);
            }
            else if(x == 1)
            {
                CheckKnightTurn(3, 0);
                CheckKnightTurn(3, 2);
                CheckKnightTurn(2, 3);
                CheckKnightTurn(0, 3);
            }
            else if (x == 8)
            {
                CheckKnightTurn(0, 6);
                CheckKnightTurn(2, 6);
                CheckKnightTurn(3, 7);
                CheckKnightTurn(3, 9);
            }
            else if (x == 9)
            {
                CheckKnightTurn(0, 7);
                CheckKnightTurn(2, 7);
                CheckKnightTurn(3, 8);
            }
            else
            {
                // Row 1 can also step back one row, but not two, giving six jumps.
                CheckKnightTurn(z + 1, x - 2);
                CheckKnightTurn(z + 2, x - 1);
                CheckKnightTurn(z + 2, x + 1);
                CheckKnightTurn(z + 1, x + 2);
                CheckKnightTurn(z - 1, x - 2);
                CheckKnightTurn(z - 1, x + 2);
            }
        }
        else if(z == 8)
        {
            if(x == 0)
            {
                CheckKnightTurn(6, 1);
                CheckKnightTurn(7, 2);
                CheckKnightTurn(9, 2);
            }
            else if(x == 1)
            {
                CheckKnightTurn(9, 3);
                CheckKnightTurn(7, 3);
                CheckKnightTurn(6, 2);
                CheckKnightTurn(6, 0);
            }
            else if (x == 8)
            {
                CheckKnightTurn(9,6 );
                CheckKnightTurn(7, 6);
                CheckKnightTurn(6, 7);
                CheckKnightTurn(6, 9);
            }
            else if (x == 9)
            {
                CheckKnightTurn(9, 7);
                CheckKnightTurn(7, 7);
                CheckKnightTurn(6, 8);
            }
            else
            {
                // Row 8 mirrors row 1: six jumps, none two rows forward.
                CheckKnightTurn(z + 1, x - 2);
                CheckKnightTurn(z - 1, x - 2);
                CheckKnightTurn(z - 2, x - 1);
                CheckKnightTurn(z - 2, x + 1);
                CheckKnightTurn(z - 1, x + 2);
                CheckKnightTurn(z + 1, x + 2);
            }
        }
        else if (z == 9)
        {
            if (x == 0)
            {
                CheckKnightTurn(8, 2);
                CheckKnightTurn(7, 1);
            }
            else if (x == 1)
            {
                CheckKnightTurn(7, 0);
                CheckKnightTurn(7, 2);
                CheckKnightTurn(8, 3);
            }
            else if (x == 8)
            {
                CheckKnightTurn(8, 6);
                CheckKnightTurn(7, 7);
                CheckKnightTurn(7, 9);
            }
            else if (x == 9)
            {
                CheckKnightTurn(8, 7);
                CheckKnightTurn(7, 8);
            }
            else
            {
                CheckKnightTurn(z - 1, x - 2);
                CheckKnightTurn(z - 2, x - 1);
                CheckKnightTurn(z - 2, x + 1);
                CheckKnightTurn(z - 1, x + 2);
            }
        }

        else if(x == 0)
        {
            // Rows 2 to 7 on an edge column: column 0 allows only jumps landing in columns 1 or 2.
            CheckKnightTurn(z + 2, 1);
            CheckKnightTurn(z + 1, 2);
            CheckKnightTurn(z - 1, 2);
            CheckKnightTurn(z - 2, 1);
        }
        else if (x == 1)
        {
            CheckKnightTurn(z + 2, 0);
            CheckKnightTurn(z + 2, 2);
            CheckKnightTurn(z + 1, 3);
            CheckKnightTurn(z - 1, 3);
            CheckKnightTurn(z - 2, 2);
            CheckKnightTurn(z - 2, 0);
        }
        else if (x == 8)
        {
            CheckKnightTurn(z + 2, 9);
            CheckKnightTurn(z + 2, 7);
            CheckKnightTurn(z + 1, 6);
            CheckKnightTurn(z - 1, 6);
            CheckKnightTurn(z - 2, 7);
            CheckKnightTurn(z - 2, 9);
        }
        else if (x == 9)
        {
            CheckKnightTurn(z + 2, 8);
            CheckKnightTurn(z + 1, 7);
            CheckKnightTurn(z - 1, 7);
            CheckKnightTurn(z - 2, 8);
        }

        
        else//обычные клетки
        {
            CheckKnightTurn(z + 1, x - 2);
            CheckKnightTurn(z + 2, x - 1);
            CheckKnightTurn(z + 2, x + 1);
            CheckKnightTurn(z + 1, x + 2);
            CheckKnightTurn(z - 1, x + 2);
            CheckKnightTurn(z - 2, x + 1);
            CheckKnightTurn(z - 2, x - 1);
            CheckKnightTurn(z - 1,x - 2);
        }

        return temp;
    }

    /// <summary>
    /// Walks the four diagonals outward, moving one column and one row per step and stopping at the
    /// first occupied cell or the board edge. E.g. from (3,5) on an empty board the first loop
    /// yields (4,4), (5,3), (6,2), (7,1), (8,0).
    /// </summary>
    private List<Vector2> BishopMoves(int z, int x)
    {
        int tz;

        // Only rows below 9 have a forward diagonal; the row counter is checked after each step
        // because the column loop alone does not stop it at 10.
        if(z < 9)
        {
            tz = z + 1;
            for (int i = x - 1; i >= 0; i--)
            {
                if (EF[tz, i] != null)
                    break;
                temp.Add(new Vector2(tz, i));
                tz++;
                if (tz == 10)
                    break;
            }
            tz = z + 1;
            for (int i = x + 1; i < 10; i++)
            {
                if (EF[tz, i] != null)
                    break;
                temp.Add(new Vector2(tz, i));
                tz++;
                if (tz == 10)
                    break;
            }
        }

        // Backward diagonals mirror the forward ones, ending when the row would drop below 0.
        if(z > 0)
        {
            tz = z - 1;
            for(int i = x - 1; i >=0; i--)
            {
                if (EF[tz, i] != null)
                    break;
                temp.Add(new Vector2(tz, i));
                tz--;
                if (tz < 0)
                    break;
            }
            tz = z - 1;
            for (int i = x + 1; i < 10; i++)
            {
                if (EF[tz, i] != null)
                    break;
                temp.Add(new Vector2(tz, i));
                tz--;
                if (tz < 0)
                    break;
            }
        }

        return temp;
    }

    /// <summary>
    /// Scans the row index up and down, then the column index right and left, each scan ending
    /// before the first occupied cell.
    /// </summary>
    private List<Vector2> TowerMoves(int z, int x)
    {
        // The edge guards only skip scans that would be empty anyway; the loop bounds already keep
        // indices in range.
        if (z < 9)
        {
            for (int i = z + 1; i < 10; i++)
            {
                if (EF[i, x] != null)
                    break;
                temp.Add(new Vector2(i, x));

            }
        }
        if (z > 0)
        {
            for (int i = z - 1; i >= 0; i--)
            {
                if (EF[i, x] != null)
                    break;
                temp.Add(new Vector2(i, x));

            }
        }

        if (x < 9)
        {
            for (int i = x + 1; i < 10; i++)
            {
                if (EF[z, i] != null)
                    break;
                temp.Add(new Vector2(z, i));

            }
        }

        if (x > 0)
        {
            for (int i = x - 1; i >= 0; i--)
            {
                if (EF[z, i] != null)
                    break;
                temp.Add(new Vector2(z, i));
            }
        }

        return temp;
    }

    /// <summary>
    /// Rook and bishop results pile into the same buffer, so the queen list is straight lines
    /// first, then diagonals; no cell appears twice since the two sets never overlap.
    /// </summary>
    private List<Vector2> QweenMoves(int z, int x)
    {
        TowerMoves(z, x);
        BishopMoves(z, x);

        return temp;
    }
}
