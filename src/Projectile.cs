/*
 * Moves an object along its local −X axis at 3 units per second from a given start position, and
 * destroys it 4 seconds after DelayedStart.
 */
using UnityEngine;


public class Projectile : MonoBehaviour
{
    private bool isMoving;

    public void DelayedStart(Vector3 sPos, Utils uT, Vector3 finishPos)
    {
        isMoving = true;

        transform.position = sPos;

        Destroy(this.gameObject, 4);
    }

    private void Update() 
    {
        if (isMoving) 
        {
            // Translate without a space argument moves in local space, so the direction follows
            // the object's rotation.
            transform.Translate(new Vector3(-3f, 0, 0) * Time.deltaTime);
        } 
    }
}
