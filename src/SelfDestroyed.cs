/*
 * Returns a debris piece to its starting local pose and hides it two to four seconds after it is
 * enabled, or on touching a Cage-tagged object.
 */
using UnityEngine;

public class SelfDestroyed : MonoBehaviour
{
    private Vector3 basicPosition;
    private Rigidbody rb;
    private Vector3 basicRotation = new Vector3(-89.980003f, 0.0f, 0.0f);

    private void Awake()
    {
        basicPosition = transform.localPosition;
        rb = GetComponent<Rigidbody>();
    }

    private void OnEnable()
    {
        Invoke("Sleep", Random.Range(2.0f, 4.0f));
    }

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Cage")
        {
            Sleep();
        }        
    }

    private void Sleep()
    {
        // Cancelling first stops a pending timed call from running again after a collision already
        // put the piece to sleep.
        CancelInvoke("Sleep");
        transform.localPosition = basicPosition;
        transform.localRotation = Quaternion.Euler(basicRotation);
        rb.velocity = Vector3.zero;
        gameObject.SetActive(false);
    }
}
