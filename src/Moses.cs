/*
 * Slides this object in a straight line from startPos to finishPos over 1.5 seconds after each
 * enable, then snaps it to the end and disables it.
 */
using UnityEngine;

public class Moses : MonoBehaviour
{
    private Vector3 startPos = new Vector3(1f, 11f, -7f);
    private Vector3 finishPos = new Vector3(1f, 11f, 34f);
    private float startTime;
    private void OnEnable()
    {
        startTime = Time.time;
    }
    private void Update()
    {
        // u goes from 0 to 1 in 1.5 s; for example, 0.75 s gives u = 0.5, which is z = 13.5.
        float u = (Time.time - startTime) / 1.5f;
        Vector3 targetPos = (1 - u) * startPos + u * finishPos;
        transform.position = targetPos;

        if (u >= 1)
        {
            transform.position = finishPos;
            gameObject.SetActive(false);
        }
    }
}
