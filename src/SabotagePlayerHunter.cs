/*
 * Resolves the player's collision with an enemy piece. If an enemy attack is pending, the level
 * ends in defeat. Otherwise the enemy is captured once, the remaining-enemy count drops, and the
 * player may take the enemy's shape.
 */
using UnityEngine;

public class SabotagePlayerHunter : PlayerHunter
{
    SabotageTargetController sabotageTargetController;
    SabotageReflector sabotageReflector;

    EnemyFigure previousEnemyFigure;

    EnemyFigure ef;

    public override void Start()
    {
        gameManager = deck.GetComponent<GameManager>();
        
        sabotageTargetController = deck.GetComponent<SabotageTargetController>();
        sabotageReflector = deck.GetComponent<SabotageReflector>();

        particleController = deck.GetComponent<ParticleController>();

        AudioRepository.UpdateHurtSound(false);
    }

    public override void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            ef = other.gameObject.GetComponent<EnemyFigure>();
            defeatedFigure = ef.FIGURE;
            
            // A non-zero attack count from the CPU turn means the player walked into a threat.
            if (gameManager.NUMBER_OF_ATACKS != 0)
            {
                ef.Execute(DeactivateStatus.disappear);
                Observer.OnRecieveAttack(0);
                particleController.Wounded();
                gameManager.GameEnded = true;
                gameManager.DecreaseNumberOfAttacks();
                sabotageTargetController.EndLevel(EndGameType.infinityDefeat);
                return;
            }
            // previousEnemyFigure keeps a second trigger from the same enemy from counting twice;
            // repeats fall through to the log line.
            if (ef != previousEnemyFigure)
            {
                
                // Removes one enemy from the remaining count before the info panel refreshes.
                sabotageTargetController.ChangeEnemies(-1);
                ef.Execute(DeactivateStatus.disappear);
                sabotageReflector.DysplayTargetInfo(false);
                // The player takes the captured shape unless it is the same shape, a Pawn or a King.
                if (defeatedFigure != player.FIGURE && defeatedFigure != Figure.Pawn && defeatedFigure != Figure.King)
                {
                    player.FIGURE = defeatedFigure;
                }
                previousEnemyFigure = ef;
               
                return;
            }
            print("Ho Ho Ho второй учет той же фигуры был тут");
        }
    }


}
