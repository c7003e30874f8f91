/*
 * Handles a wave tile: DelayerStart turns on the chosen wave sprites and stacks them above a base
 * order, and StartRandomAnimation sets the base child's order and enables the animator after a
 * delay.
 */
using UnityEngine;

public class WaveController : MonoBehaviour
{
    [Tooltip("Перечислить ссылки на дочерние объекты со спрайтами отдельных волн")] 
    [SerializeField] private SpriteRenderer[] spriteRenderers;
    [SerializeField] private Animator animator;

    [SerializeField] private SpriteRenderer basicChieldRenderer;

    public void DelayerStart(int sOr, int[] activeWaveIndex)
    {
        for (int i = 0; i < activeWaveIndex.Length; i++)
        {
            spriteRenderers[activeWaveIndex[i]].gameObject.SetActive(true);
            // With sOr = 10 and indices {2, 0}, wave 2 gets order 11 and wave 0 gets order 12.
            spriteRenderers[activeWaveIndex[i]].sortingOrder = sOr + i + 1 ;
        }
    }

    public void StartRandomAnimation(float delayTime, int sOr)
    {
        basicChieldRenderer.sortingOrder = sOr;
        // WakeAnimation is invoked by name, so it must keep that name.
        Invoke("WakeAnimation", delayTime);
    }
    private void WakeAnimation() { animator.enabled = true; }
    float t;
}
