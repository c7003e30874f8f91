/*
 * Swaps ruined temple objects for their built versions, indexed the same as Store.TEMPLES.
 */
using UnityEngine;

public class RuinsController : MonoBehaviour
{
    [Tooltip("Ссылки на разрушенные версии")]
    [SerializeField] private GameObject[] ruins;
    [Tooltip("Ссылки на отсроенные версии")]
    [SerializeField] private GameObject[] builtTemples;

    /// <summary>
    /// At startup, shows every temple whose level is 0 or higher as built; levels -1 and -2 keep
    /// the scene's default objects.
    /// </summary>
    public void DelayedStart()
    {
        for (int a = 0; a < ruins.Length; a++)
        {
            if (Store.TEMPLES[a] > -1)
            {
                ruins[a].SetActive(false);
                builtTemples[a].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Called when a temple is upgraded from ruins to level 0.
    /// </summary>
    public void RebuildTemple(int n)
    {
        ruins[n].SetActive(false);
        builtTemples[n].SetActive(true);
    }
}
