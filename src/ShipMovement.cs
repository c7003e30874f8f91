/*
 * Sails an object along a list of routes: each trip moves localPosition linearly from a start to a
 * finish point over 360 seconds with a fixed rotation, and when it ends the next trip starts at
 * once. OnEnable picks a random first trip, so enabling restarts the route list at a random point.
 */
using UnityEngine;

public class ShipMovement : MonoBehaviour
{
    [SerializeField] private Vector3[] possibleStartPositions;
    [SerializeField] private Vector3[] possibleFinishPositions;
    [SerializeField] private Vector3[] possibleRotation;

    private float timeToOvercome = 360f;
    private float startTime;
    float u;
    Vector3 startPos;
    Vector3 finishPos;
    int tripCounter;

    private void OnEnable()
    {
        DecideFirstDirection();
        StartSailing();
    }

    void Update()
    {
        u = ((Time.time - startTime) / timeToOvercome);

        transform.localPosition = (1 - u) * startPos + u * (finishPos);

        if (u > 1)
        {
            StartSailing();
        }
    }

    void StartSailing()
    {
        // Indexes wrap with modulo; e.g. with 2 routes, tripCounter 3 uses route 1.
        startPos = possibleStartPositions[tripCounter % possibleStartPositions.Length];
        transform.localPosition = startPos;

        finishPos = possibleFinishPositions[tripCounter % possibleStartPositions.Length];
        transform.localRotation = Quaternion.Euler(possibleRotation[tripCounter % possibleFinishPositions.Length]);
        
        startTime = Time.time;
        // The counter only grows, and the modulo keeps it cycling through the routes.
        tripCounter++;
    }

    void DecideFirstDirection()
    {
        tripCounter = Random.Range(0, possibleFinishPositions.Length);
    }
}
