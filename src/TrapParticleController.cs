using UnityEngine;

/// <summary>
/// One pooled trap effect. While its trap lies on the board it plays the glow of the trap's type;
/// when the hero steps in it bursts, when the trap is purified it dissolves, and after either it
/// goes back to the TrapsEffectController pool.
/// </summary>
public class TrapParticleController : MonoBehaviour
{
    [Tooltip("Свечение лежащей ловушки, по порядку TrapType: flith, poison, spikes")]
    [SerializeField] private ParticleSystem[] trapParticles;
    [Tooltip("Вспышка при срабатывании ловушки, по порядку TrapType")]
    [SerializeField] private ParticleSystem[] activationParticles;
    [Tooltip("Растворение ловушки при очищении")]
    [SerializeField] private ParticleSystem clearParticle;

    private TrapsEffectController trapsEffectController;
    private TrapType trapType;
    private bool placed;
    /// <summary>
    /// Time given to a burst or a dissolve before the effect returns to the pool.
    /// </summary>
    private readonly float afterEffectTime = 2f;

    public void SetController(TrapsEffectController tEc)
    {
        trapsEffectController = tEc;
    }

    /// <summary>
    /// True while the effect glows over a trap that is still on the board.
    /// </summary>
    public bool PLACED { get { return placed; } }

    public void PlaceTrap(TrapType type)
    {
        trapType = type;
        placed = true;
        trapParticles[(int)trapType].Play();
    }

    public void ActivateTrap()
    {
        placed = false;
        trapParticles[(int)trapType].Stop();
        activationParticles[(int)trapType].Play();
        Invoke("Sleep", afterEffectTime);
    }

    public void ClearTrap()
    {
        placed = false;
        trapParticles[(int)trapType].Stop();
        clearParticle.Play();
        Invoke("Sleep", afterEffectTime);
    }

    /// <summary>
    /// Also called by the controller for a trap left behind the hero, which gets no burst.
    /// </summary>
    public void Sleep()
    {
        placed = false;
        trapParticles[(int)trapType].Stop();
        trapsEffectController.AddToSleep(this);
    }
}
