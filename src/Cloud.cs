/*
 * Moves one cloud sideways at a constant speed and wraps it to the opposite edge once it passes x
 * = 18 or x = -18.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{
    private Vector3 directionVector = new Vector3(1,0,0);
    [SerializeField] private int sizeIndex;
    private float speed;
    private Vector3 tempPos;
    private bool moveLeft;

    public void DelayedStart(Vector2[] pS, bool mL, Color clr){
        // Speed is drawn from the range at this prefab's size index; when the caller passes
        // negated ranges, the speed is negative and the cloud moves left.
        speed = UnityEngine.Random.Range(pS[sizeIndex].x, pS[sizeIndex].y);
        directionVector *= speed;
        moveLeft = mL;
        GetComponent<SpriteRenderer>().color = clr;
    }
    // Update is called once per frame
    void Update()
    {
        transform.Translate(directionVector * Time.deltaTime, Space.World);
    }
    void FixedUpdate()
    {
        // moveLeft only chooses which edge is checked; the direction itself comes from the sign of
        // the speed.
        if (moveLeft)
        {
            if (transform.position.x < -18)
            {
                tempPos = transform.position;
                tempPos.x = 18;
                transform.position = tempPos;
            }
        }
        else
        {
            if (transform.position.x > 18)
            {
                tempPos = transform.position;
                tempPos.x = -18;
                transform.position = tempPos;
            }
        }
    }

}
