/*
 * Pools fractured-model instances. Start builds them in eight batches of five, half a second
 * apart. Activate hands out the oldest idle one at a position, creating a new one if none is idle.
 * DeActivate, called by each instance when its timer runs out, puts it back at the end of the
 * list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FractureRepository : MonoBehaviour
{
    [SerializeField] private GameObject prefabFracturedElephant;
    private List<ExplosionFactory> explostionScrips;
    private Vector3 startPostion = new Vector3(-10, 0, 0);
    private Transform anchor;


    private void Start()
    {
        anchor = GetComponent<Transform>();
        explostionScrips = new List<ExplosionFactory>();
        StartCoroutine(PhasedCreation());
    }

    private IEnumerator PhasedCreation()
    {
        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                CreateFractureBlock();
            }
            yield return new WaitForSeconds(0.5f);
        }
        
    }

    private void CreateFractureBlock()
    {
        GameObject temp = Instantiate(prefabFracturedElephant, startPostion, Quaternion.identity);
        ExplosionFactory eF = temp.GetComponent<ExplosionFactory>();
        // Each instance learns this repository before being parked inactive under this object.
        eF.FirstStart(this);
        explostionScrips.Add(eF);
        temp.transform.SetParent(anchor) ;
        temp.SetActive(false);
    }


    private void UseFractureBlock(Vector3 pos, bool explode)
    {
        // Taking index 0 and re-adding at the end makes reuse first in, first out; removing it
        // keeps a busy instance from being handed out again.
        explostionScrips[0].gameObject.SetActive(true);
        explostionScrips[0].ReStart(pos, explode);
        explostionScrips.RemoveAt(0);
    }

    public void Activate(Vector3 pos, bool explode = false)
    {
        if (explostionScrips.Count > 0)
            UseFractureBlock(pos, explode);
        else
        {
            CreateFractureBlock();
            UseFractureBlock(pos, explode);
        }
    }

    public void DeActivate(GameObject tGo, ExplosionFactory eF)
    {
        explostionScrips.Add(eF);
        tGo.SetActive(false);
    }
}
