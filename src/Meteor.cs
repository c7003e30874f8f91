/*
 * Moves a pooled meteor in a straight line from a point above and beside its target down onto it
 * over 0.3 s. On its first trigger or collision it hands itself back to the MeteorStorm that
 * launched it and disables its GameObject. Launch must be called before each drop, because a hit
 * clears the drop and dust flags.
 */
using UnityEngine;

public class Meteor : MonoBehaviour
{
    private float startTime;
    private Vector3 startPos;
    private Vector3 finishPos;
    private bool drop;
    //hitOrMiss✖️meteorStorm
    private MeteorStorm meteorStorm;
    private GameManager gameManager;
    private ParticleController particleController;
    private bool raiseDust;
    private float timeToOverRide = 0.3f;
    public void Launch(Vector3 finishP, MeteorStorm ms, GameManager gM, bool raiseD, ParticleController pC)
    {
        meteorStorm = ms;
        gameManager = gM;
        // The start point sits 2.5 to the side of the target and 4.33 above it, so a finish of
        // (1,0,3) gives a start of (3.5,4.33,3).
        startPos = finishP;
        startPos.x = finishP.x + 2.5f;
        startPos.y = finishP.y + 4.33f;
        finishPos = finishP;
        startTime = Time.time;
        drop = true;
        raiseDust = raiseD;
        particleController = pC;
    }
    private void FixedUpdate()
    {
        if (drop)
        {
            // The fraction is 0 at launch and 1 after 0.3 s. At 0.15 s the example above is at
            // (2.25,2.165,3).
            float timeFraction = (Time.time - startTime) / timeToOverRide;
            Vector3 lerpPos = startPos * (1 - timeFraction) + finishPos * timeFraction;
            transform.position = lerpPos;
            if (timeFraction > 1)
            {
                drop = false;
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        // Dust appears only for cages and only when Launch enabled it, placed 0.5 above the cage's
        // position.
        if (raiseDust && other.gameObject.CompareTag("Cage"))
        {
            Vector3 pos = other.gameObject.transform.position;
            pos.y += 0.5f;
            particleController.ExpodeParticle(pos, 1);
        }
        meteorStorm.DeativateMeteor(this);
        drop = false;
        raiseDust = false;
        gameObject.SetActive(false);

    }
    private void OnCollisionEnter(Collision collision)
    {
        meteorStorm.DeativateMeteor(this);
        drop = false;
        gameObject.SetActive(false);
    }
}
