/*
 * On alarm, gathers the empty border cells of the 10 by 10 board other than the player's cell. If
 * at least two exist, it spawns a pawn and a random rook, knight or bishop on two neighbouring
 * entries of that list.
 */
using System.Collections.Generic;
using UnityEngine;

public class StealthAlarm : MonoBehaviour
{
    [SerializeField] private StealthPlayer stealthPlayer;
    private StealthSpamer stealthSpamer;
    private List<Vector2> emptyCages;
    private Figure[] possibeleFigures = new Figure[] { Figure.Rook, Figure.Knight, Figure.Bishop};
    private void Start()
    {
        emptyCages = new List<Vector2>();
        stealthSpamer = GetComponent<StealthSpamer>();
    }

    public void Alarm()
    {
        emptyCages.Clear();
        for (int i = 0; i < 10; i++)
        {

            if(stealthSpamer.ENEMY_FIGURES[0, i] == null )
            {
                if(stealthPlayer.ZPOS != 0 || stealthPlayer.XPOS != i)
                    emptyCages.Add(new Vector2(0, i));
            }
            if (stealthSpamer.ENEMY_FIGURES[9, i] == null)
            {
                if (stealthPlayer.ZPOS != 9 || stealthPlayer.XPOS != i)
                    emptyCages.Add(new Vector2(9, i));
            }
        }

        // Rows 1 to 8 only, so the four corners already taken from rows 0 and 9 are not added
        // twice.
        for (int i = 1; i < 9; i++)
        {

            if (stealthSpamer.ENEMY_FIGURES[i, 0] == null)
            {
                if (stealthPlayer.XPOS != 0 || stealthPlayer.ZPOS != i)
                    emptyCages.Add(new Vector2(i, 0));
            }
            if (stealthSpamer.ENEMY_FIGURES[i, 9] == null)
            {
                if (stealthPlayer.XPOS != 9 || stealthPlayer.ZPOS != i)
                    emptyCages.Add(new Vector2(i, 9));
            }
        }

        if (emptyCages.Count >= 2)
        {
            // Integer Range excludes its maximum, so ci is at most Count - 2 and ci + 1 is valid.
            // With (0,3), (9,3), (0,4) listed, ci = 0 puts the pawn at (0,3) and the other figure
            // at (9,3).
            int ci = UnityEngine.Random.Range(0, emptyCages.Count - 1);
            stealthSpamer.SimpleEnemySpawn(emptyCages[ci], Figure.Pawn, false);
            int fi = UnityEngine.Random.Range(0, possibeleFigures.Length);
            stealthSpamer.SimpleEnemySpawn(emptyCages[ci + 1], possibeleFigures[fi], false);
        }
    }
}
