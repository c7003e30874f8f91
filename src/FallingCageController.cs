/*
 * Pools 32 FallingCage objects, created inactive under anchor at Start. CreateFallingCage launches
 * the first sleeping cage, and each cage returns through Deactivate when its fall ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class FallingCageController : MonoBehaviour
{
    [SerializeField]
    private GameObject fallingCagePrefab;
    List<FallingCage> sleepingFallingCageScripts;
    private GameObject tGo; 
    private FallingCage tFcs;
    [SerializeField]
    private Transform anchor;


    private void Start()
    {
        sleepingFallingCageScripts = new List<FallingCage>();
        for (int i = 0; i < 32; i++)
        {
            tGo = Instantiate(fallingCagePrefab, new Vector3(0f, 10f, 0f), Quaternion.identity)as GameObject;
            tGo.transform.SetParent(anchor);
            tFcs = tGo.GetComponent<FallingCage>(); tFcs.PreStart(this);
            sleepingFallingCageScripts.Add(tFcs);
            tGo.SetActive(false);
        }
    }

    public void CreateFallingCage(Vector3 pos, float shiftTime, Material mt) 
    {
        // Position is set before DelayedStart because that call reads transform.position for both
        // ends of the fall. The list must hold a sleeping cage, so at most 32 can fall at once.
        sleepingFallingCageScripts[0].gameObject.transform.position = pos;
        sleepingFallingCageScripts[0].DelayedStart(mt, shiftTime);
        sleepingFallingCageScripts[0].gameObject.SetActive(true);
        sleepingFallingCageScripts.RemoveAt(0);
    }

    public void Deactivate(GameObject go, FallingCage fC)
    {
        // Appended at the end, so reuse cycles through cages in the order they finished.
        sleepingFallingCageScripts.Add(fC);
    }

}
