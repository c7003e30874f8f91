/*
 * A sword effect that, after ReStart, spins while bobbing between its start height and y 4 for
 * 1.61 seconds, then falls toward y 1 over half a second and disables itself. Any trigger contact
 * spawns a one-second particle effect and ends the fall early. When Store.FIGURE_SET_INDEX is 12,
 * that contact also finds targetEf in the enemy grid and executes every enemy in the cells around
 * it. ReStart must be called each time with the grid and the target.
 */
using UnityEngine;

public class CurseSword : MonoBehaviour
{
    int n;
    /// <summary>
    /// The two bob endpoints: the start position and the same x and z at y 4.
    /// </summary>
    readonly Vector3[] postitions = new Vector3[2];
    float startTime;
    [SerializeField] Vector3 rotY = new Vector3(0, -90f, 0);
    Vector3 finalPos;

    /// <summary>
    /// Moves from sleeping to hesitate in ReStart, to falls in StartFall, and back to sleeping on
    /// contact or at the end of the fall.
    /// </summary>
    SwordStatus status = SwordStatus.sleeping;
    [SerializeField] GameObject lightingParticles;
    System.Collections.Generic.List<EnemyFigure> neighboringFigures;
    EnemyFigure[,] enemyFigures;
    EnemyFigure targetEf;

    public void ReStart(EnemyFigure[,] eFs, EnemyFigure eF)
    {
        enemyFigures = eFs;
        targetEf = eF;
        //----рывки вверх вниз  - это необязательно - тренируем код)
        n = 0;
        postitions[0] = transform.position;
        postitions[1] = transform.position;
        finalPos = transform.position;
        postitions[1].y = 4f;
        finalPos.y = 1f;
        startTime = Time.time;
        status = SwordStatus.hesitate;
        Invoke("StartFall", 1.61f);
    }

    private void Update()
    {
        if (status == SwordStatus.sleeping)
        {
            return;
        }
        if (status == SwordStatus.hesitate)
        {
            transform.Rotate(rotY * Time.deltaTime);
            float t = (Time.time - startTime) / 0.4f;
            // Even n runs from the start up to y 4 and odd n back down, each leg taking 0.4
            // seconds, so the 1.61-second bob covers about four legs.
            Vector3 v3 = postitions[n % 2] * (1 - t) + postitions[(n + 1) % 2] * t;
            transform.localPosition = v3;
            if (t >= 1)
            {
                n++;
                startTime = Time.time;
            }
        }
        else
        {
            float f = (Time.time - startTime) / 0.5f;
            // The fall goes from the position saved in ReStart to finalPos at y 1 over 0.5
            // seconds.
            Vector3 v3 = postitions[0] * (1 - f) + finalPos * f;
            transform.position = v3;
            if (f >= 1)
            {
                print("По идее засыпаем раньше и этот код не достижим");
                status = SwordStatus.sleeping;
                gameObject.SetActive(false);
            }
        }
    }

    void StartFall()
    {
        status = SwordStatus.falls;
        startTime = Time.time;
    }

    private void OnTriggerEnter(Collider other)
    {
        // The particle object is destroyed one second after it spawns.
        Destroy(Instantiate(lightingParticles, transform.position, Quaternion.identity), 1);
        if (Store.FIGURE_SET_INDEX == 12)
        {
            // Only the target's neighbours are executed here; the target itself is not.
            neighboringFigures = DefineNeibhours(DefineCoors(targetEf));
            foreach (EnemyFigure ef in neighboringFigures)
            {
                GameObject go = Instantiate(lightingParticles, ef.gameObject.transform.position, Quaternion.identity);
                ef.Execute(DeactivateStatus.killedByProjectile);
                Destroy(go, 1);
            }
        }
        status = SwordStatus.sleeping;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns the first grid cell, as (row, column), that holds ef; if none matches it returns (0,
    /// 0).
    /// </summary>
    Vector2 DefineCoors(EnemyFigure ef)
    {
        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < enemyFigures.GetLength(1) - 1; j++)
            {
                if (enemyFigures[i, j] == ef)
                {
                    return new Vector2(i, j);
                }
            }
        }
        print(" НЕВОЗМОЖНО как я считаю!");
        return Vector2.zero;
    }

    /// <summary>
    /// Collects the filled cells around pos, treating rows 0 and 7 and column 0 as edges: a corner
    /// at (0,0) checks 3 cells, an edge cell checks 5 and an inner cell checks 8.
    /// </summary>
    System.Collections.Generic.List<EnemyFigure> DefineNeibhours(Vector2 pos)
    {
        System.Collections.Generic.List<EnemyFigure> neiborhoods = new System.Collections.Generic.List<EnemyFigure>();
        int x = (int)pos.x;
        int y = (int)pos.y;
        if (x == 0)
        {
            if (y == 0)
            {
                // Each test uses Unity's object-to-bool conversion, so empty and destroyed cells
                // are skipped.
                if (enemyFigures[x + 1, y])
                {
                    neiborhoods.Add(enemyFigures[x + 1, y]);
                }
                if (enemyFigures[x, y + 1])
                {
                    neiborhoods.Add(enemyFigures[x, y + 1]);
                }
                if (enemyFigures[x + 1, y + 1])
                {
                    neiborhoods.Add(enemyFigures[x + 1, y + 1]);
                }
            }
            else
            {
                if (enemyFigures[x + 1, y])
                {
                    neiborhoods.Add(enemyFigures[x + 1, y]);
                }
                if (enemyFigures[x, y + 1])
                {
                    neiborhoods.Add(enemyFigures[x, y + 1]);
                }
                if (enemyFigures[x + 1, y + 1])
                {
                    neiborhoods.Add(enemyFigures[x + 1, y + 1]);
                }
                if (enemyFigures[x, y - 1])
                {
                    neiborhoods.Add(enemyFigures[x, y - 1]);
                }
                if (enemyFigures[x + 1, y - 1])
                {
                    neiborhoods.Add(enemyFigures[x + 1, y - 1]);
                }
            }
        }
        else if (x == 7)
        {
            // At the last row, only the row above and the same row are checked.
            if (y == 0)
            {
                if (enemyFigures[x - 1, y])
                {
                    neiborhoods.Add(enemyFigures[x - 1, y]);
                }
                if (enemyFigures[x, y + 1])
                {
                    neiborhoods.Add(enemyFigures[x, y + 1]);
                }
                if (enemyFigures[x - 1, y + 1])
                {
                    neiborhoods.Add(enemyFigures[x - 1, y + 1]);
                }
            }
            else
            {
                if (enemyFigures[x - 1, y])
                {
                    neiborhoods.Add(enemyFigures[x - 1, y]);
                }
                if (enemyFigures[x, y + 1])
                {
                    neiborhoods.Add(enemyFigures[x, y + 1]);
                }
                if (enemyFigures[x - 1, y + 1])
                {
                    neiborhoods.Add(enemyFigures[x - 1, y + 1]);
                }
                if (enemyFigures[x, y - 1])
                {
                    neiborhoods.Add(enemyFigures[x, y - 1]);
                }
                if (enemyFigures[x - 1, y - 1])
                {
                    neiborhoods.Add(enemyFigures[x - 1, y - 1]);
                }
            }
        }
        else if (y == 0)
        {
            // A middle row at column 0 checks five cells; at (3,0) these are (2,0), (2,1), (3,1),
            // (4,1) and (4,0).
            if (enemyFigures[x - 1, y])
            {
                neiborhoods.Add(enemyFigures[x - 1, y]);
            }
            if (enemyFigures[x - 1, y + 1])
            {
                neiborhoods.Add(enemyFigures[x - 1, y + 1]);
            }
            if (enemyFigures[x, y + 1])
            {
                neiborhoods.Add(enemyFigures[x, y + 1]);
            }
            if (enemyFigures[x + 1, y + 1])
            {
                neiborhoods.Add(enemyFigures[x + 1, y + 1]);
            }
            if (enemyFigures[x + 1, y])
            {
                neiborhoods.Add(enemyFigures[x + 1, y]);
            }
        }
        else
        {
            // An inner cell checks all eight cells around it, going round from the upper left.
            if (enemyFigures[x - 1, y - 1])
            {
                neiborhoods.Add(enemyFigures[x - 1, y - 1]);
            }
            if (enemyFigures[x - 1, y])
            {
                neiborhoods.Add(enemyFigures[x - 1, y]);
            }
            if (enemyFigures[x - 1, y + 1])
            {
                neiborhoods.Add(enemyFigures[x - 1, y + 1]);
            }
            if (enemyFigures[x, y + 1])
            {
                neiborhoods.Add(enemyFigures[x, y + 1]);
            }
            if (enemyFigures[x + 1, y + 1])
            {
                neiborhoods.Add(enemyFigures[x + 1, y + 1]);
            }
            if (enemyFigures[x + 1, y])
            {
                neiborhoods.Add(enemyFigures[x + 1, y]);
            }
            if (enemyFigures[x + 1, y - 1])
            {
                neiborhoods.Add(enemyFigures[x + 1, y - 1]);
            }
            if (enemyFigures[x, y - 1])
            {
                neiborhoods.Add(enemyFigures[x, y - 1]);
            }
        }
        return neiborhoods;
    }
}
