/*
 * Pushes enemy figures around the player sideways. It covers rows from just behind the player to
 * forwardLimit rows ahead and splits them at the player's column: each figure left of the split is
 * told to move left, and each one right of it to move right.
 */
using UnityEngine;

public class RespectExplode : MonoBehaviour
{
    [SerializeField]
    private SimpleSpawner simpleSpawner;

    private int forwardLimit = 2;

    void Start()
    {
        if (Store.FIGURE_SET_INDEX == 4)
        {
            forwardLimit = 4;
        }
    }

    //X & Z - позиция игрока
    public void Explode(int x, int z, EnemyFigure[,] eF)
    {
        // The player's column joins the left side on the left half of the board and the right side
        // otherwise. x = 3 pushes columns 0–3 left; x = 5 pushes 0–4 left and 5–7 right.
        if (x <= 3)
        {

            // Row z - 1 exists only when z > 0.
            if (z != 0)
            {
                for (int i = 0; i <= x; i++)
                {
                    Reduction(i, z - 1, true, eF);
                }

                for (int i = x + 1; i < 8; i++)
                {
                    Reduction(i, z - 1, false, eF);
                }
            }

            for (int j = z; j < z + forwardLimit; j++)
            {
                for (int i = 0; i <= x; i++)
                {
                    Reduction(i, j, true, eF);
                }

                for (int i = x + 1; i < 8; i++)
                {
                    Reduction(i, j, false, eF);
                }
            }

        }
        else
        {

            if (z != 0)
            {
                for (int i = 0; i < x; i++)
                {
                    Reduction(i, z - 1, true, eF);
                }

                for (int i = x; i < 8; i++)
                {
                    Reduction(i, z - 1, false, eF);
                }
            }

            for (int j = z; j < z + forwardLimit; j++)
            {
                for (int i = 0; i < x; i++)
                {
                    Reduction(i, j, true, eF);
                }

                for (int i = x; i < 8; i++)
                {
                    Reduction(i, j, false, eF);
                }
            }
        }

    }

    private void Reduction(int x, int z, bool moveLeft, EnemyFigure[,] eF)
    {
        if (eF[x,z] != null)
        {
            eF[x, z].RespectMove(x, moveLeft, true);
            // Each moved figure's cell is marked 1 through the spawner's indexer.
            simpleSpawner[x, z] = 1;
        }
    }
}
