/*
 * Starts playback of each particle system listed in pSs whenever Activate is called.
 */
using UnityEngine.UI;
using UnityEngine;

public class ActivateParticle : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem[] pSs;

    public void Activate()
    {
        foreach (ParticleSystem p in pSs)
        {
            p.Play();
        }

    }

}
