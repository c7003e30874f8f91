/*
 * Shows end-of-game effects on a hero: updaterIndex 0 picks the defeat set and 1 the win set,
 * enabling its extra objects and, unless particlesOnly, applying the matching mesh updater to the
 * hero.
 */
using UnityEngine;

public class EffectorEndGame : MonoBehaviour
{
    [SerializeField] private PSMeshRendererUpdater[] meshUpdaters;
    [SerializeField] private GameObject[] additionalEffectsDefeat;
    [SerializeField] private GameObject[] additionalEffectsWin;

    private GameObject[][] additionalEffects;

    void Start()
    {
        additionalEffects = new GameObject[2][];
        additionalEffects[0] = additionalEffectsDefeat;
        additionalEffects[1] = additionalEffectsWin;
    }

    /// <summary>
    /// Only indexes 0 and 1 exist in additionalEffects, and Start must have run first to build it.
    /// </summary>
    public void EndGameEffects(GameObject heroGo, int updaterIndex, bool particlesOnly = false)
    {
        foreach (GameObject g in additionalEffects[updaterIndex])
        {
            g.SetActive(true);
        }

        if (!particlesOnly)
        {
            meshUpdaters[updaterIndex].UpdateMeshEffect(heroGo);
        }
    }
}
