using UnityEngine;

public class PsychicAttackController : MonoBehaviour
{
    [SerializeField] private GameManager gameManager = null;

    private PsychoAttack psychoAttack;
    private Vector2Int targetVector;
    private EnemyFigure currentEnemyFigure;
    private int psychoCounter;
    private Vector3 tempTargetPosition;
    private EnemyFigure[,] tempGrid;

    private void Start()
    {
        psychoAttack = GetComponent<PsychoAttack>();
    }

    public void StartAttack(EnemyFigure[,] eFs, Cage[,] cages, int playerX)
    {
        psychoCounter = 0;
        // The snapshot fixes which figures take part, so a figure moved into a cell that is
        // scanned later is not moved twice. Move checks read the live eFs, so they see cells
        // already freed or filled this turn. eFs must be at least 8 by 24.
        tempGrid = new EnemyFigure[8, 24];
        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 24; j++)
            {
                tempGrid[i, j] = eFs[i, j];
            }
        }

        for (int i = 0; i < 21; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                if (tempGrid[j, i] != null)
                {
                    targetVector = psychoAttack.CheckAttackAbility(eFs[j, i].FIGURE, i, j, eFs, playerX);
                    if (targetVector.x > -1)
                    {

                        currentEnemyFigure = eFs[j, i];
                        eFs[j, i] = null;
                        eFs[targetVector.x, targetVector.y] = currentEnemyFigure;
                        currentEnemyFigure.ISPSYCHO = true;
                        currentEnemyFigure.PsychoMovement(CalculateTargetPosition(cages[targetVector.x, targetVector.y].transform.position));
                        psychoCounter++;
                    }
                }
            }
        }

        if (psychoCounter > 0)
        {
            // Invoke finds TakeBackControl by name, so renaming that method breaks the hand-off.
            Invoke("TakeBackControl", 1f);
        }
        else
        {
            gameManager.PossibleBossActivities();
        }
    }

    private Vector3 CalculateTargetPosition(Vector3 cagePosition)
    {
        tempTargetPosition = cagePosition;
        // Figures are sent to the cage's x and z at a fixed height of 1.6.
        tempTargetPosition.y = 1.6f;
        return tempTargetPosition;
    }

    private void TakeBackControl()
    {
        gameManager.PossibleBossActivities();
    }
}
