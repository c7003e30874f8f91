/*
 * Resolves the stealth-mode player's contacts with enemy pieces. Start caches the deck's game
 * manager, target controller, reflector and particle controller. OnTriggerEnter then uses them:
 * each contact either ends the level as a defeat, or captures the enemy, changes the player's
 * figure, and either counts down kings or raises the alarm.
 */
using UnityEngine;
public class StealthPlayerHunter : PlayerHunter
{
    private SabotageTargetController sabotageTargetController;
    private StealthGamemanager stealthGamemanager;
    private StealthReflector stealthReflector;
    private EnemyFigure previousEnemyFigure;
    public override void Start()
    {
        stealthGamemanager = deck.GetComponent<StealthGamemanager>();
        sabotageTargetController = deck.GetComponent<SabotageTargetController>();
        stealthReflector = deck.GetComponent<StealthReflector>();
        particleController = deck.GetComponent<ParticleController>();
        AudioRepository.UpdateHurtSound(false);
    }
    public override void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            EnemyFigure enemyFigure = other.gameObject.GetComponent<EnemyFigure>();
            defeatedFigure = enemyFigure.FIGURE;
            // Any nonzero NUMBER_OF_ATACKS or a coming patrol turns the contact into a loss, and
            // the return skips the capture branch below.
            if (stealthGamemanager.NUMBER_OF_ATACKS != 0 || stealthGamemanager.PATROL_COMING)
            {
                if (animator != null)
                {
                    animator.SetTrigger("Pain");
                }
                enemyFigure.Execute(DeactivateStatus.disappear);
                Observer.OnRecieveAttack(0);
                particleController.Wounded();
                stealthGamemanager.GameEnded = true;
                stealthGamemanager.DecreaseNumberOfAttacks();
                sabotageTargetController.EndLevel(EndGameType.infinityDefeat);
                return;
            }
            // A second trigger from the same enemy is ignored, so one figure is never captured or
            // counted twice. Only the most recent figure is remembered.
            if (enemyFigure != previousEnemyFigure)
            {
                enemyFigure.Execute(DeactivateStatus.disappear);
                // The player takes the captured shape except Pawn and King. For example, a Knight
                // capturing a Bishop becomes a Bishop, while a Knight capturing a Pawn stays a
                // Knight and raises the alarm.
                if (defeatedFigure != player.FIGURE && defeatedFigure != Figure.Pawn && defeatedFigure != Figure.King)
                {
                    player.FIGURE = defeatedFigure;
                }
                if (defeatedFigure == Figure.King)
                {
                    sabotageTargetController.ChangeEnemies(-1);
                    stealthReflector.DysplayTargetInfo(false);
                }
                else
                {
                    stealthGamemanager.ALARM = true;
                }
                previousEnemyFigure = enemyFigure;
            }
            else print("Ho Ho Ho второй учет той же фигуры был тут");
        }
    }
}
