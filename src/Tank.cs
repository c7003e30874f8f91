/*
 * Moves a tank from its start point to a firing point over five seconds, then fires a projectile
 * at the player and keeps firing every three seconds. OnEnable resets the approach whenever the
 * object is enabled. Each Shoot call spawns a projectile, starts it at the muzzle and parents it
 * to the Deck object.
 */
using UnityEngine;
using static GameKeeper;

public class Tank : MonoBehaviour
{
    private Vector3 startPos = new Vector3(7.4f, 1.7f, 0f);
    private Vector3 finishPos = new Vector3(5.8f, 1.7f, 0f);
    private float timeOnMovement = 5f;
    private float startTime;
    [SerializeField]
    private Transform muzzleEdge;

    [SerializeField]
    private GameObject prefabProjectile;
    private float lastShootTime;
    private bool isMoving;
    private Animator anim;
    private Utils utils;
    private Transform transformDeck;
    private Transform playerTransform;

    private void Start()
    {
        anim = GetComponent<Animator>();
        GameObject deck = GameObject.Find("Deck");
        utils = deck.GetComponent<Utils>();
        transformDeck = deck.GetComponent<Transform>();
        playerTransform = GameObject.Find("Player").GetComponent<Transform>();
        // Unity runs OnEnable before Start, when anim is still null, so it is called again here to
        // play the entry animation once the Animator is fetched.
        OnEnable();
    }
    private void OnEnable()
    {
        transform.position = startPos;
        startTime = Time.time;
        isMoving = true;
        if (anim != null)
        {
            anim.CrossFade("EqAnimation", 0F);
        }
    }
    private void Update()
    {
        if (isMoving)
        {
            // Linear interpolation by elapsed time: 2.5 s into the 5 s move gives 0.5, so x = 0.5
            // × 7.4 + 0.5 × 5.8 = 6.6.
            float fractionOfJourney = (Time.time - startTime) / timeOnMovement;
            Vector3 finalPos = (1 - fractionOfJourney) * startPos + fractionOfJourney * finishPos;
            transform.position = finalPos;
            if (fractionOfJourney >= 1f)
            {
                isMoving = false;
                Shoot();
            }
            return;
        }
        // lastShootTime is set by every Shoot call, so after the first shot fires happen every
        // three seconds.
        if(Time.time > lastShootTime + 3f)
        {
            Shoot();
        }
    }
    private void Shoot()
    {
        GameObject actionGO = Instantiate(prefabProjectile);
        // The target is the player's position at the moment of the shot, not a tracked position.
        Vector3 dir = playerTransform.position;
        actionGO.GetComponent<Projectile>().DelayedStart(muzzleEdge.position, utils, dir);
        actionGO.transform.SetParent(transformDeck);
        lastShootTime = Time.time;
    }
}
