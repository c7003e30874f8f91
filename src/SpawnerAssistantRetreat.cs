/*
 * Silences both bonus entry points with empty overrides, so this mode places no bonuses.
 */
using UnityEngine;



public class SpawnerAssistantRetreat : SpawnerAssistant
{

    public override void SpawnBonus(int z, float zPos)
    {
    }

    public override void DirectBonusSpam(int x, int zPos)
    {

    }

}
