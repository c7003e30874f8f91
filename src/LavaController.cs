//溶岩➡️ケージ➡️key
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Sweeps a checkerboard of cells over the first rows of the spawner's grid and burns each occupied
/// cell in turn with a cage effect, a sound and a lava kill.
/// </summary>
public class LavaController : MonoBehaviour
{
    [SerializeField] SimpleSpawner simpleSpawner;
    /// <summary>
    /// Holds the cells chosen by the last SummonLava call as (column, row). The coroutine and
    /// Deactivate both read this list, so a new call replaces what they work on.
    /// </summary>
    private List<Vector2> XnYofcages;
    private int index;
    private int lavaLinesLimit = 16;

    /// <summary>
    /// The number of rows scanned from row 0 is 16 by default and 23 for figure set 17.
    /// </summary>
    private void Start()
    {
        if (Store.FIGURE_SET_INDEX == 17)
        {
            lavaLinesLimit = 23;
        }
    }

    /// <summary>
    /// Only the parity of x matters. An even x starts row 0 on columns 1,3,5,7 and an odd x on
    /// columns 0,2,4,6. Each later row flips, because the inner loop leaves i at 9 or 8 and the
    /// test after it picks the other start. estimatedTime is 0.3 s per cell, which matches the
    /// coroutine's wait, so 10 cells give 3 s.
    /// </summary>
    public void SummonLava(int x, out float estimatedTime)
    {
        XnYofcages = new List<Vector2>();
        int i;
        //全体(最大7)
        if (x % 2 == 0)
        {
            i = 1;
            for (int j = 0; j < lavaLinesLimit; j++)
            {
                for (; i < 8; i += 2)
                {
                    if (simpleSpawner.ENEMY_FIGURES[i, j] != null)
                    {
                        XnYofcages.Add(new Vector2(i, j));
                    }
                }
                if (i % 2 == 1)
                    i = 0;
                else
                    i = 1;
            }
        }
        else
        {
            i = 0;
            for (int j = 0; j < lavaLinesLimit; j++)
            {
                for (; i < 8; i += 2)
                {
                    if (simpleSpawner.ENEMY_FIGURES[i, j] != null)
                    {
                        XnYofcages.Add(new Vector2(i, j));
                    }
                }
                if (i % 2 == 0)
                    i = 1;
                else
                    i = 0;
            }
        }
        estimatedTime = XnYofcages.Count * 0.3f;
        index = 0;
        StartCoroutine(Activate());
    }
    /// <summary>
    /// Burns one cell every 0.3 s. With an empty list the loop is skipped and only the delayed
    /// Deactivate runs.
    /// </summary>
    IEnumerator Activate()
    {
        while (index != XnYofcages.Count)
        {
            simpleSpawner.CAGES[(int)XnYofcages[index].x, (int)XnYofcages[index].y].Effect(0);
            //SE
            AudioRepository.PlaySound("Lava");
            //0.3s
            simpleSpawner.ENEMY_FIGURES[(int)XnYofcages[index].x, (int)XnYofcages[index].y].Execute(DeactivateStatus.killedByLava);
            index++;
            yield return new WaitForSeconds(0.3f);
        }
        // Invoke finds the method by its name string, so that string must match Deactivate.
        Invoke("Deactivate", 0.5f);

    }
    /// <summary>
    /// Turns on every listed cage at once and resets them 2.5 s later.
    /// </summary>
    private void AActivate()
    {
        foreach (Vector2 XnY in XnYofcages)
        {
            simpleSpawner.CAGES[(int)XnY.x, (int)XnY.y].Effect(0);
        }
        Invoke("Deactivate", 2.5f);
    }
    private void Deactivate()
    {
        foreach (Vector2 XnY in XnYofcages)
        {
            simpleSpawner.CAGES[(int)XnY.x, (int)XnY.y].Effect(1);
        }
    }
}
