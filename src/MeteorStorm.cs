/*
 * Builds a pool of meteor objects and drops them in timed waves onto points of an 8×8 grid. Start
 * fills the pool and a base grid, then the Shuffle coroutine stores five shuffled copies of that
 * grid as rows of coordinates, one every 2 seconds. Drop runs a wave that takes meteors from the
 * front of the pool and aims them at consecutive points of one row. Meteors come back through
 * DeativateMeteor, which appends them to the end of the pool. nL is shared between waves and picks
 * the row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MeteorStorm : MonoBehaviour
{
    [SerializeField]
    private GameObject prefabMetheor;
    [SerializeField]
    private GameObject deckGo;

    private GameManager gameManager;

    /// <summary>
    /// Base 8×8 grid of world XZ points; the Shuffle coroutine swaps its cells in place.
    /// </summary>
    private Vector2[,] basicArray;
    /// <summary>
    /// Five snapshots of the shuffled grid, each flattened to 64 points; row r is read by waves
    /// where nL % 5 == r.
    /// </summary>
    private Vector2[,] coordinates;
    /// <summary>
    /// Count of finished waves; it rises only after a whole wave has launched, so two Drop calls
    /// that overlap both use the same row.
    /// </summary>
    private int nL;

    private readonly float height = 1.5f;
    private Vector3 constantRotation = new Vector3(0f, 0f, -30f);

    private List<Meteor> sleepingMeteroScripts;

    [SerializeField]
    private Transform anchor;
    private int meteorLimit = 35;
    private ParticleController particleController;
    private void Start()
    {
        gameManager = deckGo.GetComponent<GameManager>();
        particleController = deckGo.GetComponent<ParticleController>();
        sleepingMeteroScripts = new List<Meteor>();
        coordinates = new Vector2[5, 64];
        basicArray = new Vector2[8, 8];

        Meteor met;

        for (float i = 0f; i < 8; i++)
        {
            for (float j = 0f; j < 8; j++)
            {
                // Column j sets X and row i sets Z, both with a 1.1 spacing; for example i = 2, j
                // = 3 gives (0.3, 2.2).
                basicArray[(int)i, (int)j] = new Vector2(-3f + j * 1.1f, i * 1.1f);
            }
        }

        StartCoroutine(Shuffle());

        // The pool holds 80 meteors, more than the 45 a single wave can take; every meteor starts
        // parked at (0, 7, 0) under anchor and inactive.
        for (int i = 0; i < 80; i++)
        {
            GameObject go = Instantiate<GameObject>(prefabMetheor, new Vector3(0f, 7f, 0f), Quaternion.Euler(constantRotation));
            go.transform.SetParent(anchor);
            met = go.GetComponent<Meteor>();
            sleepingMeteroScripts.Add(met);
            go.SetActive(false);
        }
        // Figure set 15 raises the wave size to 45; every wave size stays within the 64 points of
        // a row.
        if (Store.FIGURE_SET_INDEX == 15)
        {
            meteorLimit = 45;
        }
    }

    IEnumerator Shuffle()
    {
        int lines = 0;

        while (lines < 5)
        {
            Vector2 temp;
            // Each round makes 50 swaps between random cells; a swap may pick the same cell twice
            // and then changes nothing.
            for (int i = 0; i < 50; i++)
            {
                int indexOne = UnityEngine.Random.Range(0, 8);
                int indexTwo = UnityEngine.Random.Range(0, 8);
                int indexThree = UnityEngine.Random.Range(0, 8);
                int indexFour = UnityEngine.Random.Range(0, 8);

                temp = basicArray[indexOne, indexThree];
                basicArray[indexOne, indexThree] = basicArray[indexTwo, indexFour];
                basicArray[indexTwo, indexFour] = temp;
            }

            int k = 0;
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    
                    // The row-major flatten means point k comes from grid cell (k / 8, k % 8) of
                    // the current shuffle.
                    coordinates[lines, k] = basicArray[i, j];
                    k++;
                }
            }

            yield return new WaitForSeconds(2f);
            
            lines++;
        }
    }

    public void Drop()
    {
        StartCoroutine(DropMeteorites());
    }


    /// <summary>
    /// The first six meteors get raiseD = true; the gaps between launches shrink from 0.3 s to 0.01
    /// s, so the wave speeds up.
    /// </summary>
    IEnumerator DropMeteorites()
    {
        WakeUpMeteor(0, true);
        yield return new WaitForSeconds(0.3f);
        for(int i = 1; i < 3; i++)
        {
            WakeUpMeteor(i, true);
        }
        yield return new WaitForSeconds(0.2f);
        for(int i = 3; i < 6; i++)
        {
            WakeUpMeteor(i,true);
        }
        yield return new WaitForSeconds(0.1f);
        for(int i = 6; i < 10; i++)
        {
            WakeUpMeteor(i);
        }
        yield return new WaitForSeconds(0.05f);
        for (int i = 10; i < meteorLimit; i++)
        {
            WakeUpMeteor(i);
            yield return new WaitForSeconds(0.01f);
        }
        nL++;
    }

    /// <summary>
    /// Takes the meteor at the head of the pool, resets it to the spawn height, activates it and
    /// launches it at point i of the current row at Y = height; then removes it from the pool, so
    /// the pool must not be empty.
    /// </summary>
    private void WakeUpMeteor(int i, bool raiseD = false)
    {
        Vector3 where = new Vector3(coordinates[nL % 5, i].x, height, coordinates[nL % 5, i].y);
        sleepingMeteroScripts[0].gameObject.transform.position = new Vector3(0f, 7f, 0f);
        sleepingMeteroScripts[0].gameObject.SetActive(true);
        sleepingMeteroScripts[0].Launch(where, this, gameManager, raiseD, particleController);
        sleepingMeteroScripts.RemoveAt(0);
    }

    /// <summary>
    /// Puts a meteor back at the end of the pool; the name is kept as the code uses it.
    /// </summary>
    public void DeativateMeteor(Meteor meteorScript)
    {
        sleepingMeteroScripts.Add(meteorScript);
    }
}
