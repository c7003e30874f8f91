/*
 * Drives one pillar's visuals and trigger. It fires animator triggers for waking and sleeping,
 * plays wake and touch particles, and enables or disables its collider. PYLLAR_TYPE exposes the
 * serialized pillar type to other code.
 */
using UnityEngine;

public class BlessingAura : MonoBehaviour
{
    [Tooltip("Аниматор дочерних кристалов большого и малого")]
    [SerializeField] private Animator animator;
    [SerializeField] private ParticleSystem touchParticles;
    [SerializeField] private ParticleSystem wakeParticles;
    [SerializeField] private Collider myCollider;
    [Tooltip("Указать тип Столпа. Влияет на его влияние на игрока")]
    [SerializeField] private PillarType pillarType;
    public PillarType PYLLAR_TYPE { get { return pillarType; } }

    [SerializeField] private GameObject[] particleGOs;

    public void OnAllParticles()
    {
        for (int i = 0; i < particleGOs.Length; i++)
        {
            particleGOs[i].SetActive(true);
        }
    }

    public void WakePillar()
    {
        animator.SetTrigger("Wake");
        wakeParticles.Play();
    }

    public void TouchPillar()
    {
        touchParticles.Play();
    }

    /// <summary>
    /// Both particle systems are stopped before the Sleep trigger so no effect keeps playing while
    /// the pillar sleeps.
    /// </summary>
    public void PutToSleepPillar()
    {
        touchParticles.Stop();
        wakeParticles.Stop();
        animator.SetTrigger("Sleep");
    }

    public void EnableAura(bool enableCollider)
    {
        myCollider.enabled = enableCollider;
    }
}
