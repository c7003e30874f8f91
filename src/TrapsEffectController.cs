using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of trap effects, on the controllers carrier. Each trap put on the board takes a free
/// effect, which rides with the deck; the effect comes back after its burst, its purification, or
/// when its trap falls behind the hero.
/// </summary>
public class TrapsEffectController : MonoBehaviour
{
    [SerializeField] private GameObject prefabTrapEffect;
    [Tooltip("Ссылка на героя: ловушки позади него уходят с поля")]
    [SerializeField] private Transform playerTransform;

    private List<TrapParticleController> sleepingEffects = new List<TrapParticleController>();
    private List<TrapParticleController> workingEffects = new List<TrapParticleController>();
    private List<TrapParticleController> onSleep = new List<TrapParticleController>();
    private Transform deckTransform;
    private GameObject go;
    private TrapParticleController tPC;

    /// <summary>
    /// The spawner calls this after its first fill of the board, so the effects handed out for
    /// that fill are put on the deck here; later ones go on it when taken.
    /// </summary>
    public void DelayedStart(Transform deck)
    {
        deckTransform = deck;
        foreach (TrapParticleController effect in workingEffects)
        {
            effect.transform.SetParent(deckTransform);
        }
    }

    /// <summary>
    /// Takes the first sleeping effect; when none is left, the pool grows by one.
    /// </summary>
    public TrapParticleController TakeFreeEffect()
    {
        if (sleepingEffects.Count == 0)
        {
            go = Instantiate(prefabTrapEffect);
            tPC = go.GetComponent<TrapParticleController>();
            tPC.SetController(this);
            sleepingEffects.Add(tPC);
        }
        tPC = sleepingEffects[0];
        sleepingEffects.RemoveAt(0);
        tPC.gameObject.SetActive(true);
        tPC.transform.SetParent(deckTransform);
        workingEffects.Add(tPC);
        return tPC;
    }

    public void AddToSleep(TrapParticleController effect)
    {
        workingEffects.Remove(effect);
        effect.transform.SetParent(transform);
        effect.gameObject.SetActive(false);
        sleepingEffects.Add(effect);
    }

    /// <summary>
    /// Same rule as the spawner's own check: a trap behind the hero has just been taken off the
    /// board, so its glow goes back to the pool. The list cannot change while it is enumerated.
    /// </summary>
    public void OutOfBoundsCheck()
    {
        onSleep.Clear();
        foreach (TrapParticleController effect in workingEffects)
        {
            if (effect.PLACED && effect.transform.position.z < playerTransform.position.z)
            {
                onSleep.Add(effect);
            }
        }
        foreach (TrapParticleController effect in onSleep)
        {
            effect.Sleep();
        }
    }
}
