/*
 * Fills the sky with clouds once at start. It picks one colour and one direction for all of them
 * and gives each cloud the shared speed ranges.
 */
using UnityEngine;

public class CloudsController : MonoBehaviour
{
    [SerializeField] private GameObject[] cloundPrefabs;
    private bool movingLeft;
    private int n = 0;
    private readonly Vector2[] possibleSpeeds = new Vector2[] {new Vector2(1.3f, 1.6f), new Vector2(1.25f, 1.5f), new Vector2(1f, 1.25f)};
    private readonly Vector2[] possibleY =  {new Vector2(-5,-4.5f),
                                                new Vector2(-4.5f,-3), 
                                                new Vector2(-3,-1.5f), 
                                                new Vector2(-1.5f,1.5f), 
                                                new Vector2(1.5f,3),
                                                new Vector2(3,4.5f),
                                                new Vector2(4.5f,5.5f)};
    private float y;
    [SerializeField] private Color[] possibleColors;
    private Color tempClr;



    void Start()
    {
        tempClr = possibleColors[Random.Range(0, possibleColors.Length)];
        // On a coin flip every speed range is negated in place, so all clouds drift left together.
        if (Random.Range(0, 2) == 0)
        {
            movingLeft = true;
            for (int i = 0; i < possibleSpeeds.Length; i++) {
                possibleSpeeds[i].x = possibleSpeeds[i].x * -1;
                possibleSpeeds[i].y = possibleSpeeds[i].y * -1;
            }
        }
        // Columns run from x = -18 to 18 in steps of 3, thirteen in all, and each column gets
        // seven tries at a one-in-three chance of a cloud.
        for(float x = -18; x < 21; x += 3)
        {
            for (int i = 0; i < 7; i++)
            {
                if (Random.Range(0, 3) == 0)
                {
                    Instantiate(cloundPrefabs[Random.Range(0, cloundPrefabs.Length)], new Vector3(x, TakeHeight(), 0), Quaternion.identity).GetComponent<Cloud>().DelayedStart(possibleSpeeds, movingLeft, tempClr);
                }
            }
        }
        
    }

    private float TakeHeight(){
        // The counter advances only when a cloud is spawned, so successive clouds cycle through
        // the seven height bands; the eighth cloud goes back to the lowest band.
        y = Random.Range(possibleY[n % 7].x, possibleY[n % 7].y);
        n++;
        return y;
    }
}
