/*
 * Decides whether one enemy piece on the board would strike the player's cell, using chess move
 * rules on a 10 by 10 grid. CanAtackPlayer truncates both positions to integers, takes the row
 * from each vector's x and the column from its y, and hands off to one helper chosen by piece
 * type. The Pawn, King and Knight tests compare fixed offsets only. The Bishop, Rook and Queen
 * tests walk outward over the enemy-figure grid, refreshed from SimpleSpawner on every call, and
 * stop at the first occupied cell.
 */
using System.Collections.Generic;
using UnityEngine;

public class SabotageEnemyAttack : EnemyAtack
{
    /// <summary>
    /// Replaces the base start-up: caches the SimpleSpawner on the same object and gives onRemove
    /// an empty list.
    /// </summary>
    public override void Start()
    {
        simpleSpawner = GetComponent<SimpleSpawner>();
        onRemove = new List<Vector2>();

    }

    /// <summary>
    /// Проверяет доступность атаки врага (Чёрной горы) - атакует ли он фигуру игрока 
    /// </summary>
    /// <param name="figure">Фигура врага</param>
    /// <param name="blackPos">Позиция  Чёрной горы</param>
    /// <param name="playerPos">Позиция игока</param>
    /// <returns>результат проверки атаки</returns>
    public override bool CanAtackPlayer(Figure figure, Vector2 blackPos, Vector2 playerPos)
    {
        // eF is indexed [row (z), column (x)], so the loops below read eF[row, column].
        eF = simpleSpawner.ENEMY_FIGURES;

        // Each helper's playerX/blackX argument receives the column (the vector's y) and its
        // playerZ/blackZ argument receives the row (the vector's x), so read the helpers with that
        // mapping.
        int vPS = (int)playerPos.y;
        int hPS = (int)playerPos.x;
        int vBS = (int)blackPos.y;
        int hBS = (int)blackPos.x;

        switch (figure)
        {
            case Figure.Pawn:
                return PawnMoves(vPS, hPS, vBS, hBS);


            case Figure.Bishop:
                return ElephantMoves(vPS, hPS, vBS, hBS);

            case Figure.King:
                return KingMoves(vPS, hPS, vBS, hBS);

            case Figure.Knight:
                return HorseMoves(vPS, hPS, vBS, hBS);

            case Figure.Rook:
                return TowerMoves(vPS, hPS, vBS, hBS);

            case Figure.Qween:
                return QweenMoves(vPS, hPS, vBS, hBS);
            // Any other Figure value is reported as no attack.
            default:
                return false;
        }

    }

    /// <summary>
    /// Pawn attacks one row lower and one column to either side. For example, a pawn at row 5,
    /// column 3 hits row 4, column 2 or 4. The cell straight ahead is not an attack.
    /// </summary>
    private bool PawnMoves(int playerX, int playerZ, int blackX, int blackZ)
    {
        if (blackZ - 1 == playerZ)
        {
            if (blackX - 1 == playerX || blackX + 1 == playerX)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Bishop test: scans only the two diagonals that head toward the player's row, so a player on
    /// the same row is not hit. Each step moves one column and one row and stops at the grid edge
    /// or at the first non-null cell. That check runs before the match, so an occupied target cell
    /// also stops the scan. Example: bishop at row 5, column 3 and player at row 3, column 1: row
    /// 4, column 2 is empty, then row 3, column 1 matches.
    /// </summary>
    private bool ElephantMoves(int playerX, int playerZ, int blackX, int blackZ)
    {
        int row;

        if (playerZ < blackZ)
        {
            
            row = blackZ - 1;
            for (int column = blackX - 1; column >= 0; column--)
            {
                // The row bound is tested first, so the short-circuit || keeps eF from being
                // indexed at -1.
                if (row < 0 || eF[row, column] != null) break;
                if (playerX == column && playerZ == row)
                {
                    return true;
                }
                row--;
            }

            row = blackZ - 1;
            for (int column = blackX + 1; column < 10; column++)
            {
                if (row < 0 || eF[row, column] != null) break;
                if (playerX == column && playerZ == row)
                {
                    return true;
                }
                row--;
            }

        }
        else if (playerZ > blackZ)
        {
            row = blackZ + 1;
            for (int column = blackX - 1; column >= 0; column--)
            {
                if (row > 9 || eF[row, column] != null) break;
                if (playerX == column && playerZ == row)
                {
                    return true;
                }
                row++;
            }

            row = blackZ + 1;
            for (int column = blackX + 1; column < 10; column++)
            {
                if (row > 9 || eF[row, column] != null) break;
                if (playerX == column && playerZ == row) return true;

                row++;
            }
        }

        return false;
    }

    /// <summary>
    /// True for any of the eight neighbouring cells, with no occupancy check.
    /// </summary>
    private bool KingMoves(int playerX, int playerZ, int blackX, int blackZ)
    {
        if (playerX == blackX - 1 && playerZ == blackZ - 1) return true;
        if (playerX == blackX - 1 && playerZ == blackZ) return true;
        if (playerX == blackX - 1 && playerZ == blackZ + 1) return true;
        if (playerX == blackX && playerZ == blackZ + 1) return true;
        if (playerX == blackX + 1 && playerZ == blackZ + 1) return true;
        if (playerX == blackX + 1 && playerZ == blackZ) return true;
        if (playerX == blackX + 1 && playerZ == blackZ - 1) return true;
        if (playerX == blackX && playerZ == blackZ - 1) return true;
        return false;
    }

    /// <summary>
    /// Knight: the eight L-shaped offsets, one step on one axis and two on the other, with no
    /// blocking.
    /// </summary>
    private bool HorseMoves(int playerX, int playerZ, int blackX, int blackZ)
    {
        if (playerX == blackX - 1 && playerZ == blackZ - 2) return true;
        if (playerX == blackX - 2 && playerZ == blackZ - 1) return true;
        if (playerX == blackX - 2 && playerZ == blackZ + 1) return true;
        if (playerX == blackX - 1 && playerZ == blackZ + 2) return true;
        if (playerX == blackX + 1 && playerZ == blackZ + 2) return true;
        if (playerX == blackX + 2 && playerZ == blackZ + 1) return true;
        if (playerX == blackX + 2 && playerZ == blackZ - 1) return true;
        if (playerX == blackX + 1 && playerZ == blackZ - 2) return true;
        return false;
    }

    /// <summary>
    /// Rook test: runs only when the player shares the black piece's row or column. It scans
    /// outward both ways until the board edge or a blocking figure.
    /// </summary>
    private bool TowerMoves(int playerX, int playerZ, int blackX, int blackZ)
    {

        if (playerZ == blackZ)
        {
            for (int ii = blackX - 1; ii >= 0; ii--)
            {
                if (eF[blackZ, ii] != null) break;
                if (ii == playerX) return true;

            }
            for (int ii = blackX + 1; ii < 10; ii++)
            {
                if (eF[blackZ, ii] != null) break;
                if (ii == playerX) return true;
            }
        }


        if (playerX == blackX)
        {
            for (int ii = blackZ + 1; ii < 10; ii++)
            {
                if (eF[ii, blackX] != null) break;
                if (ii == playerZ) return true;
            }
            for (int ii = blackZ - 1; ii >= 0; ii--)
            {
                if (eF[ii, blackX] != null) break;
                if (ii == playerZ) return true;
            }
        }

        return false;
    }

    private bool QweenMoves(int playerX, int playerZ, int blackX, int blackZ)
    {
        // Queen reach is the union of the diagonal and straight scans.
        return ElephantMoves(playerX, playerZ, blackX, blackZ) || TowerMoves(playerX, playerZ, blackX, blackZ);
    }

}
