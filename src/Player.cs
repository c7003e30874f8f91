/*
 * Drives the hero's move across the board. ChangePosition starts a move by asking utils for curve
 * points and a duration, and Update then walks the hero along utils.Bezier until the elapsed
 * fraction reaches 1. At the end of the move it fires any pending grenade or respect explosion,
 * uses a stored vampirism bite and raises the Observer end-of-move event. It then schedules
 * AfterMove, which either shifts the deck by the row offset given to ChangePosition or hands the
 * turn on. Start must run first, because every collaborator reference is filled there.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Start picks one of these four uniformly, so a hero never begins as a pawn or king.
    /// </summary>
    readonly Figure[] possibleStartingFigures = new Figure[] { Figure.Bishop,  Figure.Rook,  Figure.Qween, Figure.Knight};

    protected Figure figure;
    /// <summary>
    /// Board column of the hero, moved by vtr.x in ChangePosition and used as the first index into
    /// ENEMY_FIGURES.
    /// </summary>
    protected int xPosition = 2;

    protected SimpleSpawner simpleSpawner;
    protected GameManager gameManager;
    protected Utils utils;
    protected ParticleController particleController;
    protected PlayersLook playersLook;
    protected PlayerHunter playerHunter;

    [SerializeField] private GameObject grenadeIndicator;
    [SerializeField] private GameObject respectIndicator;
    [SerializeField] protected GameObject trailParticle;
    [SerializeField] protected GameObject deck;
    private CameraMoverSimple cameraMoverSimple;
    private int shiftZ;
    protected float startTime;
    protected List<Vector3> points;
    /// <summary>
    /// Elapsed fraction of the current move; it usually passes 1 on the last frame.
    /// </summary>
    protected float u;
    protected float timeToMove;
    protected bool isMoving = false;
    private bool grenadier = false;
    private bool respectful = false;
    [SerializeField] private GrenadeExplode[] grenadeExplodes;
    [Tooltip("Планирую перенести сюда все контроллеры")]
    [SerializeField] private GameObject controllersCarrier;
    private VampirismController vampirismController;
    private RageController rageController;
    private RespectExplode respectExplode;
    private GrenadeExplode grenadeExplode;

    public bool MOVING { get { return isMoving; } }
    /// <summary>
    /// playersLook must be fetched before FIGURE is assigned, because the FIGURE setter calls it.
    /// </summary>
    public virtual void Start()
    {
        simpleSpawner = deck.GetComponent<SimpleSpawner>();
        gameManager = deck.GetComponent<GameManager>();
        utils = deck.GetComponent<Utils>();
        particleController = deck.GetComponent<ParticleController>();
        cameraMoverSimple = deck.GetComponent<CameraMoverSimple>();
        vampirismController = controllersCarrier.GetComponent<VampirismController>();
        rageController = controllersCarrier.GetComponent<RageController>();
        respectExplode = controllersCarrier.GetComponent<RespectExplode>();
        // Figure set 13 uses the second grenade explosion, so grenadeExplodes then needs at least
        // two entries.
        if(Store.FIGURE_SET_INDEX == 13)
        {
            grenadeExplode = grenadeExplodes[1];
        }
        else
        {
            grenadeExplode = grenadeExplodes[0];
        }
        playerHunter = GetComponent<PlayerHunter>();
        playersLook = GetComponent<PlayersLook>();
        points = new List<Vector3>();
        FIGURE = possibleStartingFigures[Random.Range(0, possibleStartingFigures.Length)];
    }

    public bool GRENADIER { set { grenadier = value; } }
    public bool RESPECTFUL { get { return respectful; } set { respectful = value; } }
    public Figure FIGURE { get { return figure; } set { figure = value; playersLook.ChangePlayersLook(figure); } }
    public int XPOS { get { return xPosition;} set { xPosition = value; } }
    private float distance = 0;

    public float ChangePosition(Vector2 vtr, int z)
    {
        isMoving = true;
        Vector3 PrevPoint = transform.position;
        // Example: from (2.2, 1.6, 5) with vtr (1, 2) the target is (3.3, 1.6, 3), the returned
        // distance is about 2.28 and xPosition goes from 2 to 3.
        Vector3 NextPoint = new Vector3(transform.position.x + vtr.x*1.1f, 1.6f, transform.position.z - vtr.y );
        distance = (NextPoint - PrevPoint).magnitude;
        xPosition += (int)vtr.x;
        startTime = Time.time;
        bool longMove;
        points = utils.CreatePointsList(PrevPoint, NextPoint, out timeToMove, out longMove);
        transform.LookAt(NextPoint, Vector3.up);
        shiftZ = z;
        trailParticle.SetActive(longMove);
        if (playerHunter.ANIMATOR != null)
        {
            playerHunter.ANIMATOR.SetBool("Idling", false);
            // A quick move of at most half a second onto a cell holding an enemy plays the Use
            // trigger; the cell is read after xPosition was updated, so it is the target cell.
            if (timeToMove <= 0.5f && simpleSpawner.ENEMY_FIGURES[xPosition, z] != null)
                playerHunter.ANIMATOR.SetTrigger("Use");
        }
        return distance;
    }
    public int SHIFT_Z { set { shiftZ = value; } }

    public virtual void Update()
    {
        if (isMoving)
        {
            u = (Time.time - startTime) / timeToMove;
            transform.position = utils.Bezier(u, points);
            if (u >= 1f)
            {

                isMoving = false;
                // u usually overshoots 1 here, so the hero is set exactly onto the final point.
                transform.position = points[(points.Count - 1)];
                AudioRepository.PlaySound("MoveHero");
                trailParticle.SetActive(false);
                particleController.EndTurnParticleShow();
                points.Clear();
                if (playerHunter.ANIMATOR != null)
                {
                    playerHunter.ANIMATOR.SetBool("Idling", true);
                }
                cameraMoverSimple.HeroStop();
                
                // Delay before AfterMove: 0 by default, 1.25 s after a respect explosion, and 3 s
                // whenever towers are falling, which overrides the others.
                float untackWait = 0;

                // A grenade wins over respect; if both flags are set, respect stays pending for a
                // later move.
                if (grenadier)
                {
                    grenadier = false;
                    grenadeIndicator.SetActive(false);
                    grenadeExplode.Explode(xPosition, shiftZ, simpleSpawner.ENEMY_FIGURES);
                    Vector3 wantedPosition = transform.position;
                    wantedPosition.z -= 0.2f;
                    particleController.ExpodeParticle(wantedPosition, 0);
                }
                else if(respectful)
                {
                    respectful = false;
                    respectIndicator.SetActive(false);
                    respectExplode.Explode(xPosition, shiftZ, simpleSpawner.ENEMY_FIGURES);
                    untackWait = 1.25f;
                }
                
                if (playerHunter.TOWERS_FALL)
                {
                    untackWait = 3.0f;
                }

                if (vampirismController.BITE_COUNTER > 0)
                {
                    vampirismController.UseBite();
                }

                Observer.TakeAccountHeroFinishedMovement();
                // Clearing the listeners makes pillar reactions queued by PlayerHunter run once
                // per move.
                Observer.HeroFinishedMovement.RemoveAllListeners();
                Invoke("AfterMove", untackWait);
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke, so its name must match that string.
    /// </summary>
    public void AfterMove()
    {
        if (shiftZ != 0)
        {
            // A nonzero row shift sets time scale to 1.5 and moves the deck instead of passing the
            // turn.
            Time.timeScale = 1.5f;
            simpleSpawner.MoveDeck(shiftZ);
        }
        else
        {
             if(!rageController.CheckTurnTransmission())
             {
                 gameManager.GiveMoveToPlayer();
             }
             else
             {
                 gameManager.CheckButtonPress();
             }
        } 
    }
}
