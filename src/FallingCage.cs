/*
 * A pooled cage that, after a delay, drops straight to y=−2 over one second, then hands itself
 * back to FallingCageController's pool and deactivates. PreStart must set the controller before
 * the first fall ends.
 */
using UnityEngine;

public class FallingCage : MonoBehaviour
{

    [SerializeField]
    private Renderer[] renderers;

    private bool fallingGoes;
    private Vector3 startPos;
    private Vector3 finishPos;
    private float startTime;
    [SerializeField]
    private AudioSource audioSource;
    FallingCageController fallingCageController;


    public void PreStart(FallingCageController fcc) 
    {
        fallingCageController = fcc;
    }

    public void DelayedStart(Material mt, float shiftTime) 
    {
        foreach (Renderer rd in renderers) { rd.material = mt; }
        startPos = transform.position;
        finishPos = transform.position;
        finishPos.y = -2f;
        // shiftTime is added so progress starts at 0 when StartFall fires; with a 0.5 s shift,
        // both begin 0.5 s from now.
        startTime = Time.time+shiftTime;
        Invoke("StartFall",shiftTime);
         
    }
       // ---------------
    private void StartFall()
    {
        audioSource.Play();
        fallingGoes = true;
    }

   //-----------------
    private void Update()
    {
        if (fallingGoes)
        {
           // A linear drop over a fixed second: 0.5 s in, the cage is halfway between its start
           // height and −2.
           float timecourse = (Time.time - startTime) / 1f;
           Vector3 v = startPos*(1.0f - timecourse) + timecourse * finishPos;
            transform.position = v;
            if (timecourse >= 1.0f)
            {

                fallingCageController.Deactivate(gameObject,this);
                fallingGoes = false;
                gameObject.SetActive(false);
            }
        }
    }
}
