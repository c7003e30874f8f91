/*
 * Looks for a pair of empty cells around a grid position (x, z) in an enemy grid indexed [x, z]
 * with columns 0 to 7. One is a "twin" cell returned through the out parameter, and the other is a
 * main cell always on row z on the opposite side. The candidate twins depend on the column: edge
 * columns use the two cells ahead in z, columns 1 and 6 also try the outer edge cell, and middle
 * columns also try the two cells beside them. For each empty twin candidate, the main cell is
 * tried one step and then two steps toward the board's centre side. The first pair found is
 * returned.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bifurcation : MonoBehaviour
{
    private List<Vector2Int> optionalMoves = new();
    private List<Vector2Int> optionalTwinMoves = new();
    /// <summary>
    /// Reads eFs[x, z + 2], so z + 2 must lie inside the grid's second dimension. If no pair is
    /// found, the result is (-1, -1). twinVector may still hold the last empty twin candidate, so
    /// only the returned vector tells whether a pair exists.
    /// </summary>
    public Vector2Int CheckAttackAbility(int z, int x, EnemyFigure[,] eFs, out Vector2Int twinVector)
    {
        optionalMoves.Clear();
        optionalTwinMoves.Clear();
        twinVector = new Vector2Int(-1, -1);

        // In column 0 the twins can only be ahead in z, and the main cell is searched to the right
        // at x + 1 and then x + 2.
        if (x == 0)
        {
            if (eFs[x, z + 1] == null)
            {
                twinVector = new Vector2Int(x, z + 1);
                if (eFs[x + 1, z] == null)
                {
                    return new Vector2Int(x + 1, z);
                }
                else if (eFs[x + 2, z] == null)
                {
                    return new Vector2Int(x + 2, z);
                }
            }
            if (eFs[x, z + 2] == null)
            {
                twinVector = new Vector2Int(x, z + 2);
                if (eFs[x + 1, z] == null)
                {
                    return new Vector2Int(x + 1, z);
                }
                else if (eFs[x + 2, z] == null)
                {
                    return new Vector2Int(x + 2, z);
                }
            }
        }
        else if (x == 7)
        {
            if (eFs[x, z + 1] == null)
            {
                twinVector = new Vector2Int(x, z + 1);
                if (eFs[x - 1, z] == null)
                {
                    return new Vector2Int(x - 1, z);
                }
                else if (eFs[x - 2, z] == null)
                {
                    return new Vector2Int(x - 2, z);
                }
            }
            if (eFs[x, z + 2] == null)
            {
                twinVector = new Vector2Int(x, z + 2);
                if (eFs[x - 1, z] == null)
                {
                    return new Vector2Int(x - 1, z);
                }
                else if (eFs[x - 2, z] == null)
                {
                    return new Vector2Int(x - 2, z);
                }
            }
        }
        else if (x == 1)
        {
            if (eFs[0, z] == null)
            {
                twinVector = new Vector2Int(0, z);
                if (eFs[x + 1, z] == null)
                {
                    return new Vector2Int(x + 1, z);
                }
                else if (eFs[x + 2, z] == null)
                {
                    return new Vector2Int(x + 2, z);
                }
            }
            if (eFs[x, z + 1] == null)
            {
                twinVector = new Vector2Int(x, z + 1);
                if (eFs[x + 1, z] == null)
                {
                    return new Vector2Int(x + 1, z);
                }
                else if (eFs[x + 2, z] == null)
                {
                    return new Vector2Int(x + 2, z);
                }
            }
            if (eFs[x, z + 2] == null)
            {
                twinVector = new Vector2Int(x, z + 2);
                if (eFs[x + 1, z] == null)
                {
                    return new Vector2Int(x + 1, z);
                }
                else if (eFs[x + 2, z] == null)
                {
                    return new Vector2Int(x + 2, z);
                }
            }
        }
        else if (x == 6)
        {
            if (eFs[7, z] == null)
            {
                twinVector = new Vector2Int(7, z);
                if (eFs[x - 1, z] == null)
                {
                    return new Vector2Int(x - 1, z);
                }
                else if (eFs[x - 2, z] == null)
                {
                    return new Vector2Int(x - 2, z);
                }
            }
            if (eFs[x, z + 1] == null)
            {
                twinVector = new Vector2Int(x, z + 1);
                if (eFs[x - 1, z] == null)
                {
                    return new Vector2Int(x - 1, z);
                }
                else if (eFs[x - 2, z] == null)
                {
                    return new Vector2Int(x - 2, z);
                }
            }
            if (eFs[x, z + 2] == null)
            {
                twinVector = new Vector2Int(x, z + 2);
                if (eFs[x - 1, z] == null)
                {
                    return new Vector2Int(x - 1, z);
                }
                else if (eFs[x - 2, z] == null)
                {
                    return new Vector2Int(x - 2, z);
                }
            }
        }
        else
        {
            // Side twins are tried before forward twins, so a free cell to the left is preferred
            // over one ahead in z.
            if (eFs[x - 1, z] == null)
            {
                twinVector = new Vector2Int(x - 1, z);
                if (eFs[x + 1, z] == null)
                {
                    return new Vector2Int(x + 1, z);
                }
                else if (eFs[x + 2, z] == null)
                {
                    return new Vector2Int(x + 2, z);
                }
            }
            if (eFs[x - 2, z] == null)
            {
                twinVector = new Vector2Int(x - 2, z);
                if (eFs[x + 1, z] == null)
                {
                    return new Vector2Int(x + 1, z);
                }
                else if (eFs[x + 2, z] == null)
                {
                    return new Vector2Int(x + 2, z);
                }
            }
            if (eFs[x, z + 1] == null)
            {
                twinVector = new Vector2Int(x, z + 1);
                if (eFs[x + 1, z] == null)
                {
                    return new Vector2Int(x + 1, z);
                }
                else if (eFs[x + 2, z] == null)
                {
                    return new Vector2Int(x + 2, z);
                }
            }
            if (eFs[x, z + 2] == null)
            {
                twinVector = new Vector2Int(x, z + 2);
                if (eFs[x + 1, z] == null)
                {
                    return new Vector2Int(x + 1, z);
                }
                else if (eFs[x + 2, z] == null)
                {
                    return new Vector2Int(x + 2, z);
                }
            }
        }


        return new Vector2Int(-1, -1);
    }
}
