//全方位に手りゅうだんが爆発➡️key
using UnityEngine;

/// <summary>
/// Base grenade whose Explode clears the ring of cells around a target on the enemy grid.
/// GrenadeExplodeWide overrides Explode with a larger square, so a caller holding this type gets
/// whichever area the attached component supplies.
/// </summary>
public class GrenadeExplode : MonoBehaviour
{
    /// <summary>
    /// x is the column (0 to 7) and z the row of the blast centre in eF. Every occupied neighbour
    /// gets Execute with killedByGrenade, null cells are skipped, and the centre cell itself is
    /// never touched. An x outside 0 to 7 matches no branch, so nothing happens.
    /// </summary>
    public virtual void Explode(int x, int z, EnemyFigure[,] eF)
    {
        //Display8=====================================
        if (x == 0)
        {
            // Row z-1 is read only when z is not 0, so a blast on row 0 hits nothing below it. At
            // x=0 the column x-1 is left out entirely.
            if (z != 0)
            {
                if (eF[x, z - 1] != null)
                {
                    eF[x, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x + 1, z - 1] != null)
                {
                    eF[x + 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
            }
            if (eF[x + 1, z] != null)
            {
                eF[x + 1, z].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x, z + 1] != null)
            {
                eF[x, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 1, z + 1] != null)
            {
                eF[x + 1, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
        }
        else if (x > 0 && x < 7)
        {
            // Columns 1 to 6 have a neighbour on both sides, so all eight cells around the centre
            // are checked. For x=3, z=2 that is columns 2 to 4 on rows 1 to 3, minus (3,2).
            if (z != 0)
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
            }
            if (eF[x - 1, z] != null)
            {
                eF[x - 1, z].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x + 1, z] != null)
            {
                eF[x + 1, z].Execute(DeactivateStatus.killedByGrenade);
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
        }
        else if (x == 7)
        {
            // At the right edge only columns 6 and 7 are used, mirroring the x=0 branch, so no x+1
            // index is formed.
            if (z != 0)
            {
                if (eF[x - 1, z - 1] != null)
                {
                    eF[x - 1, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
                if (eF[x, z - 1] != null)
                {
                    eF[x, z - 1].Execute(DeactivateStatus.killedByGrenade);
                }
            }
            if (eF[x - 1, z] != null)
            {
                eF[x - 1, z].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x, z + 1] != null)
            {
                eF[x, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }
            if (eF[x - 1, z + 1] != null)
            {
                eF[x - 1, z + 1].Execute(DeactivateStatus.killedByGrenade);
            }

        }
    }
}
