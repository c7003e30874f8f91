/*
 * Lists target squares for a piece at column x, row z of a 10 by 10 board, stored as Vector2(row,
 * column) to match EF[row, column]. Results build up in the inherited temp list, which is cleared
 * on each call and returned directly, so a caller must copy it before the next search. Sliding
 * pieces stop on the first occupied square and include it. Knight targets come from fixed tables
 * and are not checked against occupancy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SabotageSearching : Searching
{
    /// <summary>
    /// Overload of the one-coordinate search, taking both coordinates. King and any figure without
    /// a case fall through to a new empty list rather than temp.
    /// </summary>
    public List<Vector2> avaiableCoordinates(Figure f, int x, int z)
    {
        temp.Clear();
        // Read again on every call, so the search sees the spawner's current enemy grid.
        EF = simpleSpawner.ENEMY_FIGURES;
        switch (f)
        {
            case Figure.Bishop:
                return BishopMoves(x, z);
            case Figure.Knight:
                return HorseMoves(x, z);
            case Figure.Rook:
                return TowerMoves(x, z);
            case Figure.Qween:
                return QweenMoves(x, z);
        }
        return new List<Vector2>();
    }

    /// <summary>
    /// Four diagonal rays, each moving one row and one column per step from the piece. Example at z
    /// = 8, x = 8 on an empty board: the two upward rays add only (9,7) and (9,9) before p reaches
    /// 10, the down-left ray adds (7,7) through (0,0), and the down-right ray adds (7,9) before the
    /// columns run out.
    /// </summary>
    private List<Vector2> BishopMoves(int x, int z)
    {
        int p = 0;
        // Up-left ray; skipped on the top row because row z + 1 would be off the board.
        if (z < 9)
        {
            p = z + 1;
            for (int i = x - 1; i >= 0; i--)
            {
                temp.Add(new Vector2(p, i));
                // An occupied square is added first and then ends the ray, so the piece there is
                // included but nothing beyond it.
                if (EF[p, i] != null) break;
                p++;
                // Row bound check; the loop condition keeps the column bound.
                if (p == 10) break;
            }
        }

        if (z < 9)
        {
            p = z + 1;
            for (int i = x + 1; i < 10; i++)
            {
                temp.Add(new Vector2(p, i));
                if (EF[p, i] != null) break;
                p++;
                if (p == 10) break;
            }
        }

        // Down-left ray; p counts down, and the p < 0 check stops it after row 0.
        if (z > 0)
        {
            p = z - 1;
            for (int i = x - 1; i >= 0; i--)
            {
                temp.Add(new Vector2(p, i));
                if (EF[p, i] != null) break;
                p--;
                if (p < 0) break;
            }
        }

        if (z > 0)
        {
            p = z - 1;
            for (int i = x + 1; i < 10; i++)
            {
                temp.Add(new Vector2(p, i));
                if (EF[p, i] != null) break;
                p--;
                if (p < 0) break;
            }
        }

        return temp;
    }

    /// <summary>
    /// Knight targets, branched on rows 0, 1, 8, 9 and then on columns 0, 1, 8, 9, so edge squares
    /// use hand-written lists of on-board jumps while inner squares use offsets. No square is
    /// rejected for being occupied.
    /// </summary>
    private List<Vector2> HorseMoves(int x, int z)
    {
        if (z == 0)
        {
            if (x == 0)
            {
                temp.Add(new Vector2(2, 1));
                temp.Add(new Vector2(1, 2));
            }
            else if (x == 1)
            {
                temp.Add(new Vector2(2, 0));
                temp.Add(new Vector2(2, 2));
                temp.Add(new Vector2(1, 3));
            }
            else if (x == 8)
            {
                temp.Add(new Vector2(1, 6));
                temp.Add(new Vector2(2, 7));
                temp.Add(new Vector2(2, 9));
            }
            else if (x == 9)
            {
                temp.Add(new Vector2(1, 7));
                temp.Add(new Vector2(2, 8));
            }
            else
            {
                // Row 0 with an inner column has only the four forward jumps; for example x = 4
                // gives (1,2), (2,3), (2,5), (1,6).
                temp.Add(new Vector2(z + 1, x - 2));
                temp.Add(new Vector2(z + 2, x - 1));
                temp.Add(new Vector2(z + 2, x + 1));
                temp.Add(new Vector2(z + 1, x + 2));
            }

        }
        else if (z == 1)
        {
            if (x == 0)
            {
                temp.Add(new Vector2(3, 1));
                temp.Add(new Vector2(2, 2));
                temp.Add(new Vector2(0, 2));
            }
            else if (x == 1)
            {
                temp.Add(new Vector2(3, 0));
                temp.Add(new Vector2(3, 2));
                temp.Add(new Vector2(2, 3));
                temp.Add(new Vector2(0, 3));
            }
            else if (x == 8)
            {
                temp.Add(new Vector2(0, 6));
                temp.Add(new Vector2(2, 6));
                temp.Add(new Vector2(3, 7));
                temp.Add(new Vector2(3, 9));
            }
            else if (x == 9)
            {
                temp.Add(new Vector2(0, 7));
                temp.Add(new Vector2(2, 7));
                temp.Add(new Vector2(3, 8));
            }
            else
            {
                // Row 1 adds the two jumps one row back, because jumps two rows back would land on
                // row -1.
                temp.Add(new Vector2(z + 1, x - 2));
                temp.Add(new Vector2(z + 2, x - 1));
                temp.Add(new Vector2(z + 2, x + 1));
                temp.Add(new Vector2(z + 1, x + 2));
                temp.Add(new Vector2(z - 1, x - 2));
                temp.Add(new Vector2(z - 1, x + 2));
            }

        }
        else if (z == 8)
        {
            if (x == 0)
            {
                temp.Add(new Vector2(6, 1));
                temp.Add(new Vector2(7, 2));
                temp.Add(new Vector2(9, 2));
            }
            else if (x == 1)
            {
                temp.Add(new Vector2(9, 3));
                temp.Add(new Vector2(7, 3));
                temp.Add(new Vector2(6, 2));
                temp.Add(new Vector2(6, 0));
            }
            else if (x == 8)
            {
                temp.Add(new Vector2(9, 6));
                temp.Add(new Vector2(7, 6));
                temp.Add(new Vector2(6, 7));
                temp.Add(new Vector2(6, 9));
            }
            else if (x == 9)
            {
                temp.Add(new Vector2(9, 7));
                temp.Add(new Vector2(7, 7));
                temp.Add(new Vector2(6, 8));
            }
            else
            {
                // Row 8 mirrors row 1: one row forward, all other jumps backward.
                temp.Add(new Vector2(z + 1, x - 2));
                temp.Add(new Vector2(z - 1, x - 2));
                temp.Add(new Vector2(z - 2, x - 1));
                temp.Add(new Vector2(z - 2, x + 1));
                temp.Add(new Vector2(z - 1, x + 2));
                temp.Add(new Vector2(z + 1, x + 2));
            }

        }
        else if (z == 9)
        {
            if (x == 0)
            {
                temp.Add(new Vector2(8, 2));
                temp.Add(new Vector2(7, 1));
            }
            else if (x == 1)
            {
                temp.Add(new Vector2(7, 0));
                temp.Add(new Vector2(7, 2));
                temp.Add(new Vector2(8, 3));
            }
            else if (x == 8)
            {
                temp.Add(new Vector2(8, 6));
                temp.Add(new Vector2(7, 7));
                temp.Add(new Vector2(7, 9));
            }
            else if (x == 9)
            {
                temp.Add(new Vector2(8, 7));
                temp.Add(new Vector2(7, 8));
            }
            else
            {
                temp.Add(new Vector2(z - 1, x - 2));
                temp.Add(new Vector2(z - 2, x - 1));
                temp.Add(new Vector2(z - 2, x + 1));
                temp.Add(new Vector2(z - 1, x + 2));
            }

        }
        else
        {
            // Rows 2 to 7 allow all eight jumps for inner columns; columns 0, 1, 8 and 9 keep only
            // the jumps that stay within columns 0 to 9.
            if (x == 0)
            {
                temp.Add(new Vector2(z + 2, 1));
                temp.Add(new Vector2(z + 1, 2));
                temp.Add(new Vector2(z - 1, 2));
                temp.Add(new Vector2(z - 2, 1));
            }
            else if (x == 1)
            {
                temp.Add(new Vector2(z + 2, 0));
                temp.Add(new Vector2(z + 2, 2));
                temp.Add(new Vector2(z + 1, 3));
                temp.Add(new Vector2(z - 1, 3));
                temp.Add(new Vector2(z - 2, 2));
                temp.Add(new Vector2(z - 2, 0));
            }
            else if (x == 8)
            {
                temp.Add(new Vector2(z + 2, 9));
                temp.Add(new Vector2(z + 2, 7));
                temp.Add(new Vector2(z + 1, 6));
                temp.Add(new Vector2(z - 1, 6));
                temp.Add(new Vector2(z - 2, 7));
                temp.Add(new Vector2(z - 2, 9));
            }
            else if (x == 9)
            {
                temp.Add(new Vector2(z + 2, 8));
                temp.Add(new Vector2(z + 1, 7));
                temp.Add(new Vector2(z - 1, 7));
                temp.Add(new Vector2(z - 2, 8));
            }
            else
            {
                temp.Add(new Vector2(z + 1, x - 2));
                temp.Add(new Vector2(z + 2, x - 1));
                temp.Add(new Vector2(z + 2, x + 1));
                temp.Add(new Vector2(z + 1, x + 2));
                temp.Add(new Vector2(z - 1, x + 2));
                temp.Add(new Vector2(z - 2, x + 1));
                temp.Add(new Vector2(z - 2, x - 1));
                temp.Add(new Vector2(z - 1, x - 2));
            }

        }
        return temp;
    }

    /// <summary>
    /// Rook rays in the order up, down, right, left. Example at z = 0, x = 3 on an empty board: 9
    /// squares up the column, none down, 6 to the right and 3 to the left, 18 in all.
    /// </summary>
    private List<Vector2> TowerMoves(int x, int z)
    {
        if (z < 9)
        {
            for (int i = z + 1; i < 10; i++)
            {
                temp.Add(new Vector2(i, x));
                // The blocking square is included, as in the bishop rays.
                if (EF[i, x] != null) break;
            }
        }

        if (z > 0)
        {
            for (int i = z - 1; i >= 0; i--)
            {
                temp.Add(new Vector2(i, x));
                if (EF[i, x] != null) break;
            }
        }

        // The horizontal rays keep row z and change the column.
        if (x < 9)
        {
            for (int i = x + 1; i < 10; i++)
            {
                temp.Add(new Vector2(z, i));
                if (EF[z, i] != null) break;
            }
        }

        if (x > 0)
        {
            for (int i = x - 1; i >= 0; i--)
            {
                temp.Add(new Vector2(z, i));
                if (EF[z, i] != null) break;
            }
        }
        return temp;
    }

    /// <summary>
    /// Runs both ray sets without clearing between them, so temp holds the diagonal squares
    /// followed by the straight ones; the ignored return values are that same list.
    /// </summary>
    private List<Vector2> QweenMoves(int x, int z)
    {
        BishopMoves(x, z);
        TowerMoves(x, z);
        return temp;
    }


}
