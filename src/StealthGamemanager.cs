/*
 * Runs the enemy turn in stealth mode. Enemies that can attack the player do so, others able to
 * patrol are queued, an alarm can bring reinforcements, and a countdown periodically makes
 * StealthSpamer transform a pawn. When nobody attacks, PatrolmenGo moves each queued figure to a
 * random reachable cell, updates both enemy grids and then gives the turn back to the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StealthGamemanager : SabotageGameManager
//стелс отличается наличием стелс-таргет контроллера и слежкой за патрулями
{
    private StealthSpamer stealthSpamer;
    private PatrolPathfinding patrolPathfinding;
    private List<Vector2> patrolEnemies;
    private List<Vector2> bt;
    private Figure tFgr;
    private SabotageTargetController sabotageTargetController;
    private StealthAlarm stealthAlarm;
    private bool alarm;

    private void Awake()
    {
        stealthSpamer = GetComponent<StealthSpamer>();
        patrolPathfinding = GetComponent<PatrolPathfinding>();
        sabotageTargetController = GetComponent<SabotageTargetController>();
        stealthAlarm = GetComponent<StealthAlarm>();
        figureBattleIndicator = GetComponent<FigureBattleIndicator>();
        cameraMoverSimple = GetComponent<CameraMoverSimple>();
        patrolEnemies = new List<Vector2>();
        bt = new List<Vector2>();
    }

    public bool ALARM { set { alarm = value; } }
    /// <summary>
    /// Starts at 2 and drops by one each turn, so the first pawn transform happens on the third
    /// turn.
    /// </summary>
    private int enemyTurnCounter = 2;

    public override void GiveMoveToCPU()
    {
        if(sabotageTargetController.ENEMIES_IN_FIELD == 0)
        {
            return;
        }
        Vector2 Pl = new Vector2(sabotagePlayer.ZPOS, sabotagePlayer.XPOS); 
        numberOfAtack = 0;
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                if(simpleSpawner.ENEMY_FIGURES[i, j] != null)
                {
                    if (stealthSpamer.ENEMY_FIGURES[i, j].CheckOporitunity(new Vector2(i,j), Pl, numberOfAtack))
                        numberOfAtack++;
                    else if(stealthSpamer.ENEMY_FIGURES_MOBILE[i,j] != null)
                    {
                        patrolEnemies.Add(new Vector2(i,j));                        
                    }
                }
            }
        }
        if(alarm)
        {
            // The alarm adds a turn to the countdown: at 0 it becomes 1, so the transform waits
            // one more turn.
            enemyTurnCounter++;
            stealthAlarm.Alarm();
            alarm = false;
        }
        if(enemyTurnCounter == 0)
        {
            stealthSpamer.TransformatePawn();
            // Reset to 3 because the decrement below runs in this same call, leaving 2 as at the
            // start.
            enemyTurnCounter = 3;
        }
        if (numberOfAtack == 0)
            StartCoroutine(PatrolmenGo());
        else
            patrolEnemies.Clear();

        enemyTurnCounter--;
    }

    private bool patrolComing;
    public bool PATROL_COMING { get { return patrolComing; } }

    private IEnumerator PatrolmenGo()
    {
        patrolComing = true;
        foreach(Vector2 i in patrolEnemies)
        {
            tFgr = stealthSpamer.ENEMY_FIGURES[(int)i.x, (int)i.y].FIGURE; 
            // bt is PatrolPathfinding's shared buffer, so it is consumed before the next request
            // overwrites it.
            bt = patrolPathfinding.avaiableCoordinates(tFgr, i);
            SendToPatrol(i, bt);
            // Clearing the old cells after SendToPatrol works because a move never targets the
            // cell it starts from; later patrollers then see this figure at its new cell.
            stealthSpamer.ENEMY_FIGURES[(int)i.x, (int)i.y] = null;
            stealthSpamer.ENEMY_FIGURES_MOBILE[(int)i.x, (int)i.y] = null;
            yield return new WaitForSeconds(0.5f);
        }
        patrolEnemies.Clear();
        yield return new WaitForSeconds(0.2f);
        patrolComing = false;
        GiveMoveToPlayer();
    }

    private void SendToPatrol(Vector2 currentPos, List<Vector2> destinationCoors)
    {
        int i = UnityEngine.Random.Range(0, destinationCoors.Count);
        Vector3 tempPozition = stealthSpamer.CAGES[(int)destinationCoors[i].x, (int)destinationCoors[i].y].transform.position;
        // Only the cage's horizontal position is used; the height is fixed at 1.6.
        tempPozition.y = 1.6f;

        stealthSpamer.ENEMY_FIGURES[(int)currentPos.x, (int)currentPos.y].StartPatroling(tempPozition);
        stealthSpamer.ENEMY_FIGURES[(int)destinationCoors[i].x, (int)destinationCoors[i].y] = stealthSpamer.ENEMY_FIGURES[(int)currentPos.x, (int)currentPos.y];

        stealthSpamer.ENEMY_FIGURES_MOBILE[(int)destinationCoors[i].x, (int)destinationCoors[i].y] = stealthSpamer.ENEMY_FIGURES[(int)currentPos.x, (int)currentPos.y];
    }
}
