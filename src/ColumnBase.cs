/*
 * A column foundation block placed by ColumnFactory; after Overturn it tilts around Z for one
 * second toward a side-dependent angle, then three seconds later hands itself back to the factory
 * as type 0. DelayedStart must run before Overturn, since it sets the position, the factory and
 * the target angle.
 */
using UnityEngine;

public class ColumnBase : MonoBehaviour
{
    Vector3 startRot = new Vector3(0f, 0f, 0f);
    Vector3 finishRot;
    bool nowRotate;
    float moveTime = 1f;
    float startTime;
    ColumnFactory columnFactory;

    public void DelayedStart(bool fromRight, Vector3 hisPos, ColumnFactory cF)
    {
        transform.position = hisPos;
        columnFactory = cF;
        if (fromRight)
        {
            // Right-side columns tilt to +10 degrees around Z, left-side ones to -20 degrees.
            finishRot = new Vector3(0f, 0f, 10f);
        }
        else
        {
            finishRot = new Vector3(0f, 0f, -20f);
        }
    }

    public void Overturn()
    {
        nowRotate = true;
        startTime = Time.time;
    }

    private void Update()
    {
        if (nowRotate)
        {
            // t goes linearly from 0 to 1 over moveTime; half a second in, a left column is at
            // about -10 degrees.
            float t = (Time.time - startTime) / moveTime;
            Vector3 movePos = (1 - t) * startRot + t * finishRot;
            transform.rotation = Quaternion.Euler(movePos);
            if (t >= 1)
            {
                nowRotate = false;
                Invoke("Deactivate", 3f);
            }
        }
    }

    void Deactivate()
    {
        // Passes its own script so the factory can put it back in the foundation pool and free its
        // pillar position.
        columnFactory.Deactivate(gameObject, 0, this);
    }
}
