/*
 * Toggles the main camera between two preset poses each time V is pressed.
 */
using UnityEngine;

public class DemoCameraSwitcher : MonoBehaviour
{
    [SerializeField]
    private Vector3[] possiblePositions;

    [SerializeField]
    private Vector3[] possibleRotations;
    int n = 0;

    Transform cameraTtansform;
    private void Start()
    {
        cameraTtansform = Camera.main.GetComponent<Transform>();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.V))
        {
            n++;
            // n % 2 alternates 1, 0, 1, so the first press uses index 1. Only the first two
            // entries of each array are ever used, and both arrays need at least two entries.
            cameraTtansform.SetPositionAndRotation(possiblePositions[n % 2], Quaternion.Euler(possibleRotations[n % 2]));
        }
    }
}
