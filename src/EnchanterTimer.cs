/*
 * Runs an enemy caster: on enable it walks from x 8.5 to x 5.8 over 3.7 s, then plays its summon
 * animation and fires fireballs from a pool of ten built by GiveFoundation. Each shot aims at the
 * board column the player held at the previous shot, falls from y 6 to y 1.6, and the gap between
 * shots shrinks over time. Fireballs leave the pool in Shoot and come back through AddToSleep when
 * they land.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnchanterTimer : MonoBehaviour
{
    private Player player;

    private Transform anchor;

    private GameObject[] prefabProjectiles;

    /// <summary>
    /// World x of each of the eight player columns; the player's XPOS must be 0 to 7 to index it.
    /// </summary>
    private float[] playerXposition = new float[] {-3, -1.9f, -0.8f, 0.3f, 1.4f, 2.5f, 3.6f, 4.7f };

    private Vector3 startPos = new Vector3(8.5f, 1.5f, 0f);
    private Vector3 finishPos = new Vector3(5.8f, 1.5f, 0f);
    private float timeOnMovement = 3.7f;

    private float startTime;

    private bool isMoving;

    private int fixedPlayerX;

    private float delayBetweenShoots = 3f;
    private float timeFromLatShoot;

    private Animator animator;

    private GameManager gameManager;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        animator.applyRootMotion = false;
        sleepingFireballs = new List<EnchanterFireball>();
    }

    List<EnchanterFireball> sleepingFireballs;

    public void GiveFoundation(Player pl, Transform an, GameObject[] pRs, GameManager gm, ParticleController pC)
    {
        player = pl;
        anchor = an;
        prefabProjectiles = pRs;
        gameManager = gm;

        EnchanterFireball enchanterFireball;

        // Ten fireballs, each from a randomly chosen prefab, are created once at (0, 8, 0) under
        // the anchor and parked inactive in the pool.
        for (int i = 0; i < 10; i++)
        {
            GameObject go = Instantiate(prefabProjectiles[Random.Range(0, prefabProjectiles.Length)], new Vector3(0, 8, 0), Quaternion.identity);
            go.transform.SetParent(anchor);
            enchanterFireball = go.GetComponent<EnchanterFireball>();
            enchanterFireball.Set(this, pC);
            sleepingFireballs.Add(enchanterFireball);
            go.SetActive(false);
        }
    }

    private void OnEnable()
    {
        animator.SetBool("Summon", false);
        transform.position = startPos;
        startTime = Time.time;
        isMoving = true;
    }

    void Update()
    {
        if (isMoving)
        {
            float u = ((Time.time - startTime) / timeOnMovement);

            Vector3 current = (1 - u) * startPos + u * (finishPos);

            transform.position = current;

            if (u >= 1)
            {
                isMoving = false;
                animator.SetBool("Summon", true);
                // Pushing the next shot 2 s out keeps the per-frame branch below from firing
                // before the invoked first shot at 1.5 s, which then resets the timer.
                timeFromLatShoot = Time.time + 2f;
                fixedPlayerX = player.XPOS;
                Invoke("CastSound", 1.4f);
                Invoke("Shoot", 1.5f);
            }
        }
        else
        {
            if (Time.time > timeFromLatShoot)
            {
                Shoot();
            }
        }
    }

    void Shoot()
    {
        if (gameManager.GameEnded) return;

        Vector3 directPos = new Vector3(playerXposition[fixedPlayerX], 1.6f, 0f);
        Vector3 startPos;

        // Random.Range with ints excludes the upper bound, so this is 2, 3 or 4, used as a
        // horizontal offset of the drop point.
        float timeOnMovement = Random.Range(2, 5);
        // Columns 0 to 3 drop from the right and 4 to 7 from the left; e.g. column 1 (x -1.9) with
        // offset 3 starts at (1.1, 6, 0).
        if (fixedPlayerX < 4)
        {
            startPos = new Vector3(playerXposition[fixedPlayerX] + timeOnMovement, 6f, 0f);
        }
        else
        {
            startPos = new Vector3(playerXposition[fixedPlayerX] - timeOnMovement, 6f, 0f);
        }

        // Takes the first sleeping fireball; activating it before DelayedStart lets it run Update
        // and start its sound.
        sleepingFireballs[0].gameObject.SetActive(true);

        sleepingFireballs[0].DelayedStart(startPos, directPos);

        sleepingFireballs.RemoveAt(0);

        timeFromLatShoot = Time.time + delayBetweenShoots;

        // Shrinks the gap by 0.3 s per shot while it is at least 1.5 s, so from 3 s it falls to a
        // floor between 1.2 and 1.5 s.
        if (delayBetweenShoots >= 1.5f)
        {
            delayBetweenShoots -= 0.3f;
        }

        // The next shot aims where the player stands now, so aim always lags one shot behind.
        fixedPlayerX = player.XPOS;
    }

    public void AddToSleep(EnchanterFireball eF)
    {
        sleepingFireballs.Add(eF);
    }

    void CastSound()
    {
        AudioRepository.PlaySound("EnchanterCast");
    }
}
