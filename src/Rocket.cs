using UnityEngine;

public class Rocket : MonoBehaviour
{
    readonly float speed = 6;
    private bool flying;
    private Vector3 direction;
    private bool penetrating;
    private bool exploding;
    private PlayerWeapon playerWeapon;



    public void DStart(PlayerWeapon pW)
    {
        playerWeapon = pW;
    }

    public void DelayedStart(Vector3 dir, Vector3 rotation, bool canPenetrait = false, bool canExp = false)
    {
        penetrating = canPenetrait;
        exploding = canExp;
        direction = dir;
        // Direction is scaled by speed, so a unit vector moves 6 units per second.
        direction *= speed;

        transform.rotation = Quaternion.Euler(rotation);

        flying = true;
        // The rocket expires after 4 seconds unless a hit that blows it up ends it first.
        Invoke(nameof(EndOfLife), 4f);

    }

    private void Update()
    {
        if (flying)
        {
            transform.Translate(direction * Time.deltaTime, Space.World);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only exploding rockets react to contact; others pass through and wait for their
        // lifetime.
        if (exploding)
        {
            Vector3 enemyPos = other.gameObject.transform.position;
            // The blast is placed at a fixed height of 1.6 over the struck object.
            enemyPos.y = 1.6f;

            if (penetrating)
            {
                // A piercing rocket keeps flying and can blow up at several targets.
                playerWeapon.ExplodeRocket(enemyPos, false);
            }
            else
            {
                playerWeapon.ExplodeRocket(enemyPos, true);
                EndOfLife();
            }
        }

    }

    private void EndOfLife()
    {
        // A rocket that struck first drops its pending 4 s Invoke, so it goes back to the pool once.
        CancelInvoke(nameof(EndOfLife));
        playerWeapon.DeactivateRocket(this);
        this.gameObject.SetActive(false);
    }
}
