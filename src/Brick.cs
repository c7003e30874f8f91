/*
 * A pooled brick that, on its first contact with an object tagged "Cage", plays a smash sound one
 * time in three and returns itself to the ColumnFactory pool 1.5 to 2.5 seconds later. Falling
 * below y -10 or touching an "Enemy" trigger returns it at once, and the enemy contact also
 * executes that enemy and raises Observer.OnKillingByColumn. The factory must call DelayedStart
 * before use to hand over itself and the brick's material.
 */
using UnityEngine;

public class Brick : MonoBehaviour
{
    ColumnFactory columnFactory;
    Rigidbody rigid;
    TargetsController targetsController;
    MeshRenderer meshRenderer;
    /// <summary>
    /// Latches the first cage hit so later contacts don't schedule more deactivations; Deactivate
    /// clears it so a reused brick reacts again.
    /// </summary>
    bool collisionWas;
    int n;
    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody>();
    }
    public virtual void DelayedStart(ColumnFactory cF, TargetsController tC, Material mat) {
        columnFactory = cF;
        targetsController = tC;
        meshRenderer = GetComponent<MeshRenderer>();
        meshRenderer.material = mat;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (!collisionWas)
        {
            if (collision.gameObject.CompareTag("Cage"))
            {
                collisionWas = true;
                // Integer Range(0, 3) yields 0, 1 or 2, so the sound plays on about a third of
                // landings.
                n = UnityEngine.Random.Range(0, 3);
                if (n == 0)
                {
                    AudioRepository.PlaySound("SmashByBrick");
                }
                Invoke("Deactivate", UnityEngine.Random.Range(1.5f, 2.5f));
            }
        }
    }

    void Deactivate()
    {
        // Clears any pending timed call so a brick already returned by another path is not
        // deactivated a second time after it has been reused.
        CancelInvoke("Deactivate");
        // Zeroes the velocity so a brick taken from the pool again doesn't keep its old fall
        // speed.
        rigid.velocity = Vector3.zero;
        collisionWas = false;
        // Type 1 marks an ordinary brick, which the factory puts back in its brick pool.
        columnFactory.Deactivate(gameObject, 1);
    }

    private void FixedUpdate()
    {
        if (transform.position.y < -10)
        {
            Deactivate();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            AudioRepository.PlaySound("SmashByBrick");
            other.gameObject.GetComponent<EnemyFigure>().Execute(DeactivateStatus.killedByBrick);
            Observer.OnKillingByColumn();
            Deactivate();
        }
    }
}
