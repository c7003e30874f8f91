/*
 * Lists target squares for a piece in column 0 at row n of an eight-row board, as Vector2(row,
 * column) matching EF[row, column]. avaiableCoordinates clears the shared temp list, reads the
 * spawner's enemy grid and dispatches by figure. Every helper appends into temp and returns it, so
 * callers get the same list each time. Barricades block: sliding rays stop before one, while any
 * other occupant is included and ends the ray. King and knight targets skip barricades only.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Searching : MonoBehaviour
{
    protected SimpleSpawner simpleSpawner;
    /// <summary>
    /// Shared result buffer, reused by every search and cleared at its start.
    /// </summary>
    protected List<Vector2> temp;
    protected EnemyFigure[,] EF;

    /// <summary>
    /// Must run before any search, because it sets simpleSpawner and temp.
    /// </summary>
    protected void Awake()
    {
        simpleSpawner = GetComponent<SimpleSpawner>();
        temp = new List<Vector2>();
    }

    public List<Vector2> avaiableCoordinates(Figure f, int n)
    {
        temp.Clear();
        EF = simpleSpawner.ENEMY_FIGURES;
        switch (f)
        {
            case Figure.Bishop:
                return BishopMoves(n);
            case Figure.Knight:
                return HorseMoves(n);
            case Figure.Rook:
                return TowerMoves(n);
            case Figure.King:
                return KingMoves(n);
            case Figure.Qween:
                return QweenMoves(n);
        }
        // Figures without a case get a new empty list.
        return new List<Vector2>();
    }

    /// <summary>
    /// Two diagonal rays into columns 1 onward, one toward row 0 and one toward row 7. Example at n
    /// = 3 on an empty board: (2,1), (1,2), (0,3), then (4,1), (5,2), (6,3), (7,4).
    /// </summary>
    private List<Vector2> BishopMoves(int n)
    {
        int p = 1;
        for (int i = n - 1; i >= 0; i--)
        {
            if (EF[i, p] != null)
            {
                // A barricade ends the ray without being added; any other piece is added as the
                // last square.
                if (EF[i, p].FIGURE == Figure.Barricade) break;
                temp.Add(new Vector2(i, p));
                break;
            }
            temp.Add(new Vector2(i, p));
            p++;
        }

        p = 1;
        for (int i = n + 1; i < 8; i++)
        {
            if (EF[i, p] != null)
            {
                if (EF[i, p].FIGURE == Figure.Barricade) break;
                temp.Add(new Vector2(i, p));
                break;
            }
            temp.Add(new Vector2(i, p));
            p++;
        }
        return temp;
    }

    /// <summary>
    /// Jump targets from (n, 0), listed per row. Only forward jumps into columns 1 and 2 exist, and
    /// rows near 0 or 7 drop the jumps that would leave rows 0 to 7. An n outside 0 to 7 adds
    /// nothing.
    /// </summary>
    private List<Vector2> HorseMoves(int n)
    {
        switch (n)
        {
            case 0:
                KnightChecker(2, 1);
                KnightChecker(1, 2);
                break;
            case 1:
                KnightChecker(3, 1);
                KnightChecker(2, 2);
                KnightChecker(0, 2);
                break;
            case 2:
                KnightChecker(0, 1);
                KnightChecker(1, 2);
                KnightChecker(4, 1);
                KnightChecker(3, 2);
                break;
            case 3:
                KnightChecker(1, 1);
                KnightChecker(2, 2);
                KnightChecker(5, 1);
                KnightChecker(4, 2);
                break;
            case 4:
                KnightChecker(2, 1);
                KnightChecker(3, 2);
                KnightChecker(6, 1);
                KnightChecker(5, 2);
                break;
            case 5:
                KnightChecker(3, 1);
                KnightChecker(4, 2);
                KnightChecker(7, 1);
                KnightChecker(6, 2);
                break;
            case 6:
                KnightChecker(4, 1);
                KnightChecker(5, 2);
                KnightChecker(7, 2);
                break;
            case 7:
                KnightChecker(5, 1);
                KnightChecker(6, 2);
                break;
        }
        return temp;
    }

    /// <summary>
    /// A barricade square is dropped; any other square is added even if occupied.
    /// </summary>
    private void KnightChecker(int z, int x)
    {
        if (EF[z,x] != null &&  EF[z, x].FIGURE == Figure.Barricade) return;
        temp.Add(new Vector2(z, x));
    }

    /// <summary>
    /// The vertical rays run along column 0 in both directions. The horizontal ray starts at column
    /// 1 because column 0 is the piece's own square.
    /// </summary>
    private List<Vector2> TowerMoves(int n)
    {
        int p = 0;
        for (int i = n - 1; i >= 0; i--)
        {
            if (EF[i, p] != null)
            {
                if (EF[i, p].FIGURE == Figure.Barricade) break;
                temp.Add(new Vector2(i, p));
                break;
            }
            temp.Add(new Vector2(i, p));
        }

        for (int i = n + 1; i < 8; i++)
        {
            if (EF[i, p] != null)
            {
                if (EF[i, p].FIGURE == Figure.Barricade) break;
                temp.Add(new Vector2(i, p));
                break;
            }
            temp.Add(new Vector2(i, p));
        }

        // Example at n = 2 with the only piece at (2,4): columns 1 to 4 are added, stopping on
        // that piece.
        for (int i = 1; i < 8; i++)
        {
            if (EF[n, i] != null)
            {
                if (EF[n, i].FIGURE == Figure.Barricade) break;
                temp.Add(new Vector2(n, i));
                break;
            }
            temp.Add(new Vector2(n, i));

        }
        return temp;
    }


    /// <summary>
    /// The king reaches rows n - 1 to n + 1 in columns 0 and 1, excluding its own square (n, 0);
    /// rows 0 and 7 lose the row beyond the board.
    /// </summary>
    private List<Vector2> KingMoves(int n)
    {

        switch (n)
        {
            case 0:
                KingChecker(0, 1);
                KingChecker(1, 1);
                KingChecker(1, 0);
                break;
            case 1:
                KingChecker(0, 0);
                KingChecker(0, 1);
                KingChecker(1, 1);
                KingChecker(2, 0);
                KingChecker(2, 1);
                break;
            case 2:
                KingChecker(1, 0);
                KingChecker(1, 1);
                KingChecker(2, 1);
                KingChecker(3, 0);
                KingChecker(3, 1);
                break;
            case 3:
                KingChecker(2, 0);
                KingChecker(2, 1);
                KingChecker(3, 1);
                KingChecker(4, 0);
                KingChecker(4, 1);
                break;
            case 4:
                KingChecker(3, 0);
                KingChecker(3, 1);
                KingChecker(4, 1);
                KingChecker(5, 0);
                KingChecker(5, 1);
                break;
            case 5:
                KingChecker(4, 0);
                KingChecker(4, 1);
                KingChecker(5, 1);
                KingChecker(6, 0);
                KingChecker(6, 1);
                break;
            case 6:
                KingChecker(5, 0);
                KingChecker(5, 1);
                KingChecker(6, 1);
                KingChecker(7, 0);
                KingChecker(7, 1);
                break;
            case 7:
                KingChecker(6, 0);
                KingChecker(6, 1);
                KingChecker(7, 1);
                break;
        }
        return temp;
    }

    private void KingChecker(int z, int x)
    {
        if (EF[z, x] != null && EF[z, x].FIGURE == Figure.Barricade) return;
        temp.Add(new Vector2(z, x));
    }


    /// <summary>
    /// Diagonal squares, then straight squares, are appended into the same list without clearing
    /// between them.
    /// </summary>
    private List<Vector2> QweenMoves(int n)
    {
        BishopMoves(n);
        TowerMoves(n);
        return temp;
    }
}
