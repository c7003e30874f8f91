/*
 * Flies one pooled projectile straight from a start to an end point; on arrival or on entering any
 * trigger it stops its sound, bursts particles half a unit above the stop point, returns itself to
 * the EnchanterTimer pool and deactivates. Set must be called once before use, and DelayedStart
 * launches each flight.
 */
using UnityEngine;

public class EnchanterFireball : MonoBehaviour
{
    private Vector3 startPos = new Vector3(7.4f, 1.5f, 0f);
    private Vector3 finishPos = new Vector3(5.8f, 1.5f, 0f);
    private float timeOnMovement = 2f;

    [SerializeField] private AudioSource meteorSound;

    private float startTime;

    private EnchanterTimer enchanterTimer;

    private ParticleController particleController;

    public void Set(EnchanterTimer eT, ParticleController pC)
    {
        enchanterTimer = eT;
        particleController = pC;
    }

    public void DelayedStart(Vector3 sPos, Vector3 ePos)
    {
        // Speed is fixed at 6.325 / 2 ≈ 3.16 units per second; e.g. a 6.325-unit path takes 2
        // seconds.
        timeOnMovement = (Vector3.Magnitude(sPos - ePos) * 2f) / 6.325f;
        startPos = sPos;
        finishPos = ePos;
        startTime = Time.time;
        meteorSound.Play();
    }

    void Update()
    {
        // Sleep deactivates the object as soon as u reaches 1, so u overshoots 1 for at most one
        // frame.
        float u = ((Time.time - startTime) / timeOnMovement);

        Vector3 current = (1 - u) * startPos + u * (finishPos);

        transform.position = current;

        if (u >= 1)
        {
            Sleep(transform.position);
        }
    }

    void DysplayParticles(Vector3 startPosition)
    {
        startPosition.y += 0.5f;
        particleController.ExpodeParticle(startPosition, 1);
    }

    private void OnTriggerEnter(Collider other)
    {
        Sleep(other.transform.position);
    }

    void Sleep(Vector3 pos)
    {
        meteorSound.Stop();
        DysplayParticles(pos);
        enchanterTimer.AddToSleep(this);
        gameObject.SetActive(false);
    }
}
