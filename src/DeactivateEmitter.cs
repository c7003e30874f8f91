/*
 * Plays every assigned particle system, then after three seconds returns itself to the controller
 * given in Set and hides its object. Set must run before ShowEffect.
 */
using UnityEngine;

public class DeactivateEmitter : MonoBehaviour
{
    [SerializeField] ParticleSystem[] particles;
    ParticleController particleController;

    public void Set(ParticleController pC)
    {
        particleController = pC;
    }

    public void ShowEffect()
    {
        // активируем частицы
        foreach (ParticleSystem p in particles) p.Play() ;        
        Invoke("Deactivate",3);
    }
    private void Deactivate()
    {
        particleController.DeactivateParticle(this);
        gameObject.SetActive(false);
    }
}
