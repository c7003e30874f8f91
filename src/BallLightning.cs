/*
 * Moves the ball lightning around the arena in eased hops until it has used eight encounters, then
 * asks BallLightningController to shrink it away. Reduction stores a start point, finish point,
 * duration and curve, and Update blends between the two points along that curve. On arrival,
 * Update picks a new hop relative to the ball's own position. Hitting an enemy, a wall, a power-up
 * or a postulate uses one encounter, shrinks the ball and redirects it, and power-ups and
 * postulates are absorbed through Absorber as the ball.
 */
using UnityEngine;

public class BallLightning : MonoBehaviour {
    /// <summary>
    /// Remaining encounters before deactivation. It is reset to 8 whenever the ball stops, so the
    /// next activation starts fresh.
    /// </summary>
    int encounter = 8;

    [SerializeField] AnimationCurve passiveCurve;
    [SerializeField] AnimationCurve agressiveCurve;
    [SerializeField] Absorber absorber;

    AnimationCurve currentCurve;
    Vector3 startPos, finishPos;
    Vector3 tempPos, tempScale;
    float startTime, timeToOvercome;
    float u, derrivated;

    bool moving;

    [SerializeField] BallLightningController ballLightningController;
    [SerializeField] ParticleSystem pSys;

    public void DelayedStart() {
        DefineNextDirectionFromWall(transform.position, passiveCurve, 10);
    }

    void Reduction(Vector3 shiftVector, AnimationCurve freshCurve, float moveTime) {
        startPos = transform.position;
        finishPos = startPos + shiftVector;
        startTime = Time.time;
        moving = true;
        // The duration is the length of the current position minus the shift vector, divided by a
        // random value between moveTime - 2 and moveTime + 2. For example, a length of 20 with
        // moveTime 10 lasts between 20/12 and 20/8 seconds.
        timeToOvercome = (transform.position - shiftVector).magnitude / Random.Range(moveTime - 2, moveTime + 2);
        currentCurve = freshCurve;
    }

    void Update() {
        if (!moving) { return; }
        u = (Time.time - startTime) / timeToOvercome;
        derrivated = currentCurve.Evaluate(u);
        tempPos = (1 - derrivated) * startPos + derrivated * finishPos;
        transform.position = tempPos;
        if (u >= 1) {
            if (encounter > 0) {
                encounter--;
                Squese();
                DefineNextDirectionFromWall(transform.position, passiveCurve, 10);
            } else {
                moving = false;
                encounter = 8;
                ballLightningController.Deactivate();
            }
        }
    }

    private void OnTriggerEnter(Collider other) {
        if (encounter > 0) {
            if (other.CompareTag("Enemy")) {
                Reduction(other);
            } else if (other.CompareTag("Invisible")) {
                encounter--;
                Squese();
                Vector3 point = other.ClosestPoint(transform.position);

                DefineNextDirectionFromWall(other.transform.position, agressiveCurve, 12);
                pSys.gameObject.transform.position = point;
                pSys.Play();
                AudioRepository.PlaySound("WallHit");
            } else if (other.CompareTag("PowerUp")) {
                absorber.AbsorbPowerUp(other.gameObject, transform, AbsorberType.ball);
                Reduction(other);
            } else if (other.CompareTag("Postulate")) {
                absorber.AbsorbPostulate(other.gameObject, transform, AbsorberType.ball);
                Reduction(other);
            }
        } else {
            // With no encounters left, any trigger contact ends the flight the same way Update
            // does on arrival.
            moving = false;
            encounter = 8;
            ballLightningController.Deactivate();
        }
    }

    private void Reduction(Collider other) {
        encounter--;
        Squese();
        DefineNextDiretion(other.transform.position);
    }

    /// <summary>
    /// Each call scales the ball by 0.97. Eight encounters leave it at about 0.78 of its size, for
    /// example 0.8 down to roughly 0.63.
    /// </summary>
    void Squese() {
        tempScale = transform.localScale;
        tempScale *= 0.97f;
        transform.localScale = tempScale;
    }

    void DefineNextDiretion(Vector3 otherPos) {
        // The y offset aims the hop back toward height 2.5 with a small random spread, so the ball
        // stays near that plane.
        tempPos.y = 2.5f - transform.position.y + Random.Range(-0.35f, 0.7f);
        if (otherPos.z >= transform.position.z) {
            tempPos.z = Random.Range(-3, -4);
            if (otherPos.x >= transform.position.x) {
                tempPos.x = Random.Range(-3f, -4f);
            } else {
                tempPos.x = Random.Range(3f, 4);
            }
        } else {
            tempPos.z = Random.Range(3, 4);
            if (otherPos.x >= transform.position.x) {
                tempPos.x = Random.Range(-3f, -4);
            } else {
                tempPos.x = Random.Range(3f, 4);
            }
        }

        Reduction(tempPos, agressiveCurve, 12);
    }

    void DefineNextDirectionFromWall(Vector3 otherPos, AnimationCurve cr, float moveT) {
        tempPos.y = 2.5f - transform.position.y + Random.Range(-0.35f, 0.7f);

        // The x offset points away from the side the other object is on. The z offset is sent back
        // toward the middle when the ball is at or beyond z 18 or z 5.
        if (otherPos.x > transform.position.x) {
            tempPos.x = Random.Range(-5, -8);
        } else if (otherPos.x < transform.position.x) {
            tempPos.x = Random.Range(5, 8);
        } else {
            tempPos.x = Random.Range(-5, 5);
        }

        if (transform.position.z >= 18) {
            tempPos.z = Random.Range(-6, -8);
        } else if (transform.position.z <= 5) {
            tempPos.z = Random.Range(5, 8);
        } else {
            tempPos.z = Random.Range(-5, 5);
        }

        Reduction(tempPos, cr, moveT);
    }
}
