/*
 * Once activated, waits four seconds, then returns itself to the controller's sleeping pool and
 * hides. DelayedStart must supply that controller first.
 */
using UnityEngine;

public class TransmuteIndicator : MonoBehaviour
{
    TransmuteController transmuteController;
    public void DelayedStart(TransmuteController tMc)
    {
        transmuteController = tMc;
    }
    public void Activate()
    {
        Invoke("Sleep", 4f);
    }
    private void Sleep()
    {
        transmuteController.AddToSleep(this);
        gameObject.SetActive(false);
    }    
}
