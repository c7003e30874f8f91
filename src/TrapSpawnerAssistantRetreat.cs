/*
 * Trap spawner whose TrapSpam does nothing, so no traps are spawned through it.
 */
using UnityEngine;

public class TrapSpawnerAssistantRetreat : TrapSpawnerAssistant
{
    public override void TrapSpam(float zPos, int xFigure, int xBonus)
    {
        
    }
}
