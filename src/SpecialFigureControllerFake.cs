/*
 * Turns off special figures. It stores only the game manager and the hunter, and never assigns
 * features or auras. It refills health plainly on every kill and passes the turn straight to the
 * player instead of splitting figures.
 */
using UnityEngine;

public class SpecialFigureControllerFake : SpecialFigureController
{
    public override void Set(PlayerHunter pHunter, Transform pTransform, SimpleSpawner sS, TargetsController tC, GameManager gM)
    {
        gameManager = gM;
        playerHunter = pHunter;
    }

    public override void CreateFigure(EnemyFigure eF, Figure fGr)
    {
    }

    public override void EnemyFigureKilled(int healthAmount, Vector2 flyingTextPos, EnemyFigure eF)
    {
        playerHunter.CreateFloatingScore(healthAmount, flyingTextPos);
        Observer.OnReplenishHealth(healthAmount);
    }

    public override void EnableThiefAura(bool sleep)
    {
    }

    public override void StartBifurcation(EnemyFigure[,] eFs, Cage[,] cages)
    {
        gameManager.GiveMoveToPlayer();
    }
}
