/*
 * Picks what each new row of the retreat board holds: a full wave near the deadline, otherwise
 * either a trap row or one enemy plus a bonus or trap.
 */
using UnityEngine;

public class SimpleSpawnerRetreat : SimpleSpawner
{
    public override void Awake()
    {
        campaignRepository = GetComponent<CampaignRepository>();
        fallingCageController = GetComponent<FallingCageController>();
        gameManager = GetComponent<GameManager>();
        setsVault = GetComponent<SetsVault>();
        cameraMoverSimple = GetComponent<CameraMoverSimple>();

        deadLine = Store.DEADLINE;
    }

    public override int SpawnEnemy(float zPos)
    {
        // With deadLine 100, waves start once more than 68 shifts have passed. A return of -1
        // means no single enemy column.
        if (totalNumberOfShifts > deadLine - 32)
        {
            WaveSpam(zPos);
            return -1;
        }

        int nn = Random.Range(0, 3);
        
            if (nn == 0)
        {
            currentTrapSpawnerAssistant.TrapSpam(zPos, 8, 8);
            return -1;
        }

        // Integer Random.Range excludes the maximum, so nn is a column from 0 to 7.
        nn = Random.Range(0, 8);
        Figure tempFigure = enemyRepository.avaiableFs[Random.Range(0, enemyRepository.avaiableFs.Count)];
        SimpleEnemySpawn(nn, zPos, tempFigure);

        if (Random.Range(0, 6) == 0)
        {
            currentSpawnerAssistant.SpawnBonus(nn, zPos);
        }
        else
        {
            currentTrapSpawnerAssistant.TrapSpam(zPos, nn, 8);
        }

        return nn;

    }
}
