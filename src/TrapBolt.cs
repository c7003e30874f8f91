/*
 * Once sent, moves a pooled crossbow bolt along world +Z at 8 units per second. Sleep returns it
 * to TrapBoltSpamer's pool, called either by a trap trigger or by a 2-second timer.
 */
using UnityEngine;

public class TrapBolt : MonoBehaviour
{
    readonly float speed = 8;
    private bool flying = false;
    private Vector3 direction;
    private TrapBoltSpamer trapBoltSpamer;

    public void SetController(TrapBoltSpamer tBs)
    {
        trapBoltSpamer = tBs;
    }

    public void SendBolt(Transform dT)
    {
        transform.SetParent(dT);
        direction = Vector3.forward * speed;
        flying = true;
        Invoke("Sleep", 2);
    }

    private void Update()
    {
        if (flying)
        {
            transform.Translate(direction * Time.deltaTime, Space.World);
        }
    }

    public void Sleep() // Срабатывает по событию OnTriggerEnter у ловушки
    {
        // Cancelling the timer stops an early Sleep from being followed by a second return of the
        // same bolt to the pool.
        CancelInvoke("Sleep");
        trapBoltSpamer.AddToSleep(this);
    }

    public bool FLYING
    { 
        set
        {
            this.flying = value;
        }
    }
} // class
