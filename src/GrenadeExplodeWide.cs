//5*5手りゅうだん
using UnityEngine;

/// <summary>
/// Larger grenade that replaces the base ring with a 5 by 5 square around the target. Because
/// Explode is virtual, it takes effect wherever a GrenadeExplode reference points at this
/// component.
/// </summary>
public class GrenadeExplodeWide : GrenadeExplode
{
    /// <summary>
    /// Each branch picks the columns that stay inside 0 to 7 for its x: x=0 uses x..x+2, x=1 uses
    /// x-1..x+2, x=2 to 5 use x-2..x+2, x=6 uses x-2..x+1 and x=7 uses x-2..x. Rows run from z-2 to
    /// z+2, and the z tests cut off the rows below 0. Every non-null cell in that area except the
    /// centre gets Execute with killedByGrenade. Any other x value matches no branch and does
    /// nothing.
    /// </summary>
    public override void Explode(int x, int z, EnemyFigure[,] eF)
    {
        //Display24==============================
        if (x == 0)
        {
            // With z of 2 or more both rows below exist, so rows z-1 and z-2 are hit across
            // columns 0 to 2, six cells in all.
            if (z > 1)
            {
                if (eF[x, z - 1] != null)
                {
                    eF[x, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 1, z - 1] != null)
                {
                    eF[x + 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 2, z - 1] != null)
                {
                    eF[x + 2, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x, z - 2] != null)
                {
                    eF[x, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 1, z - 2] != null)
                {
                    eF[x + 1, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 2, z - 2] != null)
                {
                    eF[x + 2, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
            }
            else if (z == 1)
            {
                // With z=1 only row 0 lies below, because row z-2 would be -1. When z is 0 neither
                // lower branch runs, so nothing below the centre is hit.
                if (eF[x, z - 1] != null)
                {
                    eF[x, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 1, z - 1] != null)
                {
                    eF[x + 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 2, z - 1] != null)
                {
                    eF[x + 2, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
            }
            // On the centre row the cell (x,z) is left out, and only the two cells to its right
            // are hit, since there is no column left of 0.
            if (eF[x + 1, z] != null)
            {
                eF[x + 1, z].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 2, z] != null)
            {
                eF[x + 2, z].Execute(DeactivateStatus.killedByGrenade);
            }
            // Rows z+1 and z+2 are read with no range test, so the caller's z must leave two rows
            // above it inside eF. Worked case: x=0, z=0 gives 3 columns by 3 rows minus the
            // centre, which is 8 cells.
            if (eF[x, z + 1] != null)
            {
                eF[x, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 1, z + 1] != null)
            {
                eF[x + 1, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 2, z + 1] != null)
            {
                eF[x + 2, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x, z + 2] != null)
            {
                eF[x, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 1, z + 2] != null)
            {
                eF[x + 1, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 2, z + 2] != null)
            {
                eF[x + 2, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
        }
        else if (x == 1)
        {
            // At x=1 one column exists on the left, so the block spans columns 0 to 3. With z of 2
            // or more, rows z-1 and z-2 give four cells each.
            if (z > 1)
            {
                if (eF[x - 1, z - 1] != null)
                {
                    eF[x - 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x, z - 1] != null)
                {
                    eF[x, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 1, z - 1] != null)
                {
                    eF[x + 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 2, z - 1] != null)
                {
                    eF[x + 2, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 1, z - 2] != null)
                {
                    eF[x - 1, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x, z - 2] != null)
                {
                    eF[x, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 1, z - 2] != null)
                {
                    eF[x + 1, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 2, z - 2] != null)
                {
                    eF[x + 2, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
            }
            else if (z == 1)
            {
                // This is the same single-lower-row case as at x=0, now across columns 0 to 3.
                if (eF[x - 1, z - 1] != null)
                {
                    eF[x - 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x, z - 1] != null)
                {
                    eF[x, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 1, z - 1] != null)
                {
                    eF[x + 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 2, z - 1] != null)
                {
                    eF[x + 2, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
            }
            // On the centre row x-1, x+1 and x+2 are hit, and the centre (1,z) is excluded.
            if (eF[x - 1, z] != null)
            {
                eF[x - 1, z].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 1, z] != null)
            {
                eF[x + 1, z].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 2, z] != null)
            {
                eF[x + 2, z].Execute(DeactivateStatus.killedByGrenade);
            }
            // Rows z+1 and z+2 each cover columns 0 to 3. For x=1, z=5 the total is 4 columns by 5
            // rows minus the centre, which is 19 cells.
            if (eF[x - 1, z + 1] != null)
            {
                eF[x - 1, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x, z + 1] != null)
            {
                eF[x, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 1, z + 1] != null)
            {
                eF[x + 1, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 2, z + 1] != null)
            {
                eF[x + 2, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 1, z + 2] != null)
            {
                eF[x - 1, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x, z + 2] != null)
            {
                eF[x, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 1, z + 2] != null)
            {
                eF[x + 1, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 2, z + 2] != null)
            {
                eF[x + 2, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
        }
        else if (x > 1 && x < 6)
        {
            // Columns 2 to 5 have two free columns on each side, so the full 5 by 5 square
            // applies. With z of 2 or more, these two lower rows add 10 cells.
            if (z > 1)
            {
                if (eF[x - 2, z - 1] != null)
                {
                    eF[x - 2, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 1, z - 1] != null)
                {
                    eF[x - 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x, z - 1] != null)
                {
                    eF[x, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 1, z - 1] != null)
                {
                    eF[x + 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 2, z - 1] != null)
                {
                    eF[x + 2, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 2, z - 2] != null)
                {
                    eF[x - 2, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 1, z - 2] != null)
                {
                    eF[x - 1, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x, z - 2] != null)
                {
                    eF[x, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 1, z - 2] != null)
                {
                    eF[x + 1, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 2, z - 2] != null)
                {
                    eF[x + 2, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
            }
            else if (z == 1)
            {
                // Only row z-1 lies below here, giving five cells from x-2 to x+2.
                if (eF[x - 2, z - 1] != null)
                {
                    eF[x - 2, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 1, z - 1] != null)
                {
                    eF[x - 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x, z - 1] != null)
                {
                    eF[x, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 1, z - 1] != null)
                {
                    eF[x + 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 2, z - 1] != null)
                {
                    eF[x + 2, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
            }
            // The centre row gives four cells, two on each side of the centre.
            if (eF[x - 2, z] != null)
            {
                eF[x - 2, z].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 1, z] != null)
            {
                eF[x - 1, z].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 1, z] != null)
            {
                eF[x + 1, z].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 2, z] != null)
            {
                eF[x + 2, z].Execute(DeactivateStatus.killedByGrenade);
            }
            // The two upper rows add ten cells. Worked totals: x=3, z=4 gives 25 minus the centre,
            // which is 24. For x=3, z=1 the missing row z-2 leaves 19, and for x=3, z=0 the two
            // missing rows leave 14.
            if (eF[x - 2, z + 1] != null)
            {
                eF[x - 2, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 1, z + 1] != null)
            {
                eF[x - 1, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x, z + 1] != null)
            {
                eF[x, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 1, z + 1] != null)
            {
                eF[x + 1, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 2, z + 1] != null)
            {
                eF[x + 2, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 2, z + 2] != null)
            {
                eF[x - 2, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 1, z + 2] != null)
            {
                eF[x - 1, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x, z + 2] != null)
            {
                eF[x, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 1, z + 2] != null)
            {
                eF[x + 1, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 2, z + 2] != null)
            {
                eF[x + 2, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
        }
        else if (x == 6)
        {
            // At x=6 only column 7 lies to the right, so columns 4 to 7 are used. The checks run
            // from x+1 down to x-2, which reaches the same cells as a left-to-right order would.
            if (z > 1)
            {
                if (eF[x + 1, z - 1] != null)
                {
                    eF[x + 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x, z - 1] != null)
                {
                    eF[x, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 1, z - 1] != null)
                {
                    eF[x - 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 2, z - 1] != null)
                {
                    eF[x - 2, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 1, z - 2] != null)
                {
                    eF[x + 1, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x, z - 2] != null)
                {
                    eF[x, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 1, z - 2] != null)
                {
                    eF[x - 1, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 2, z - 2] != null)
                {
                    eF[x - 2, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
            }
            else if (z == 1)
            {
                // This is the single lower row again, four cells running from column 7 down to
                // column 4.
                if (eF[x + 1, z - 1] != null)
                {
                    eF[x + 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x, z - 1] != null)
                {
                    eF[x, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 1, z - 1] != null)
                {
                    eF[x - 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 2, z - 1] != null)
                {
                    eF[x - 2, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
            }
            // The centre row without (6,z): x+1, x-1 and x-2.
            if (eF[x + 1, z] != null)
            {
                eF[x + 1, z].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 1, z] != null)
            {
                eF[x - 1, z].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 2, z] != null)
            {
                eF[x - 2, z].Execute(DeactivateStatus.killedByGrenade);
            }
            // Rows z+1 and z+2 give four cells each, across columns 4 to 7.
            if (eF[x + 1, z + 1] != null)
            {
                eF[x + 1, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x, z + 1] != null)
            {
                eF[x, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 1, z + 1] != null)
            {
                eF[x - 1, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 2, z + 1] != null)
            {
                eF[x - 2, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 1, z + 2] != null)
            {
                eF[x + 1, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x, z + 2] != null)
            {
                eF[x, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 1, z + 2] != null)
            {
                eF[x - 1, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 2, z + 2] != null)
            {
                eF[x - 2, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
        }
        else if (x == 7)
        {
            // At the right edge the reach is columns 5 to 7, mirroring the x=0 branch, so no x+1
            // or x+2 index is ever formed.
            if (z > 1)
            {
                if (eF[x, z - 1] != null)
                {
                    eF[x, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 1, z - 1] != null)
                {
                    eF[x - 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 2, z - 1] != null)
                {
                    eF[x - 2, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x, z - 2] != null)
                {
                    eF[x, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 1, z - 2] != null)
                {
                    eF[x - 1, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 2, z - 2] != null)
                {
                    eF[x - 2, z - 2].Execute(DeactivateStatus.killedByGrenade);
                }
            }
            else if (z == 1)
            {
                // The z=1 case, over columns 5 to 7 of row 0.
                if (eF[x, z - 1] != null)
                {
                    eF[x, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 1, z - 1] != null)
                {
                    eF[x - 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x - 2, z - 1] != null)
                {
                    eF[x - 2, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
            }
            // On the centre row only the two cells to the left are hit.
            if (eF[x - 1, z] != null)
            {
                eF[x - 1, z].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 2, z] != null)
            {
                eF[x - 2, z].Execute(DeactivateStatus.killedByGrenade);
            }
            // The upper two rows cover columns 5 to 7. For x=7, z=3 the blast covers 3 columns by
            // 5 rows minus the centre, which is 14 cells.
            if (eF[x, z + 1] != null)
            {
                eF[x, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 1, z + 1] != null)
            {
                eF[x - 1, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 2, z + 1] != null)
            {
                eF[x - 2, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x, z + 2] != null)
            {
                eF[x, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 1, z + 2] != null)
            {
                eF[x - 1, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 2, z + 2] != null)
            {
                eF[x - 2, z + 2].Execute(DeactivateStatus.killedByGrenade);
            }
        }
    }
}
