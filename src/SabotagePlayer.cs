/*
 * Moves the player's piece along a curved path to a new cell and hands the turn to the CPU when it
 * lands. ChangePosition builds the path through Utils and starts a timed move. Update advances the
 * piece along a Bezier curve on each frame. ZPOS holds the grid row set by the game manager.
 */
using UnityEngine;

public class SabotagePlayer : Player
{
    private int zPosition;


    private void Awake()
    {
        playersLook = GetComponent<PlayersLook>();
    }

    public override void Start()
    {
        utils = deck.GetComponent<Utils>();
        gameManager = deck.GetComponent<GameManager>();
        playerHunter = GetComponent<PlayerHunter>();
        particleController = deck.GetComponent<ParticleController>();
        simpleSpawner = deck.GetComponent<SimpleSpawner>();



    }


    public int ZPOS
    {
        get
        {
            return zPosition;
        }
        set
        {
            zPosition = value;
        }
    }

    /// <summary>
    /// Изменяет позицию игрока
    /// </summary>
    /// <param name="vtr">Координаты новой позиции</param>
    public void ChangePosition(Vector2 vtr)
    {
        isMoving = true;

        Vector3 currentPos = transform.position;
        Vector3 endPos = new Vector3(vtr.x, 1.6f, vtr.y);

        startTime = Time.time;

     bool hasALittlePoint;

        // CreatePointsList returns the curve points, the travel time and whether the trail
        // particle should show.
        points =utils.CreatePointsList(currentPos, endPos, out timeToMove, out hasALittlePoint);

        trailParticle.SetActive(hasALittlePoint);
        transform.LookAt(endPos, Vector3.up);


        if (playerHunter.ANIMATOR != null)
        {
            playerHunter.ANIMATOR.SetBool("Idling", false);
            // Only short moves, 0.5 s or less, check for a capture here to play the attack
            // animation.
            if (timeToMove <= 0.5f)
            {
                CheckPrey(vtr);
            }
        }
    }


    private void CheckPrey(Vector2 fVector)
    {
        // Reverses the placement formulas x = column * 1.1 - 4 and z = row * 1.1, truncating to
        // grid indices for ENEMY_FIGURES[row, column].
        int fhorizontal = (int)((fVector.x + 4f) / 1.1f);
        int fvertical = (int)(fVector.y / 1.1f);

        if (simpleSpawner.ENEMY_FIGURES[fvertical, fhorizontal] != null)
        {
            playerHunter.ANIMATOR.SetTrigger("Use");
        }
    }


    public override void Update()
    {
        if (isMoving)
        {
            // u grows from 0 to 1 over timeToMove seconds; the last frame can push it past 1.
            u = (Time.time - startTime) / timeToMove;

            transform.position = utils.Bezier(u, points);

            if (u >= 1)
            {

                isMoving = false;

                transform.position = points[points.Count-1];// точное попадание на место

                trailParticle.SetActive(false);

                AudioRepository.PlaySound("MoveHero");
                particleController.EndTurnParticleShow();
                points.Clear();

                if (playerHunter.ANIMATOR != null)
                {
                    playerHunter.ANIMATOR.SetBool("Idling", true);
                }

                // The CPU turn starts only after arrival, so the enemy checks see the player's
                // final cell.
                gameManager.GiveMoveToCPU();
                

            }
        }
    }

}
