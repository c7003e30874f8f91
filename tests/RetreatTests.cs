using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The retreat (scene 4): the shield drains while the hero runs for the deadline.</summary>
public class RetreatTests : EngineTest
{
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void J31_RetreatEscapeOrDefeat(bool escape)
    {
        Random.InitState(31);
        KeptObjects.Build();
        // The lost storm's haul, and a sector won before it.
        Store.COLLECTED_GLORY = 120;
        Store.COLLECTED_POSTULATES = 3;
        Store.instanse.AddOneSector(new Vector2Int(6, 5));
        BattleScene s = BattleScene.StartRetreat();
        Image shield = s.reflector.Get<Image>("shieldImage");
        Text shieldText = s.reflector.Get<Text>("vitalityValueText");
        s.Play(0.1f);
        Assert.IsType<SpawnerAssistantRetreat>(s.spawner.Get<SpawnerAssistant>("currentSpawnerAssistant"));
        Assert.IsType<TrapSpawnerAssistantRetreat>(s.spawner.Get<TrapSpawnerAssistant>("currentTrapSpawnerAssistant"));
        // The escape: the first 115 of the 150 rows are behind; the hero hops as far as he can
        // each turn. The defeat: he waits, and only the drain (a point per 0.7 s after 4 s) acts.
        if (escape) s.spawner.Set("totalNumberOfShifts", 115);
        float time = 0.1f;
        while (!s.targets.COINS_ADDED)
        {
            List<Vector2> cells = s.manager.Get<List<Vector2>>("tt");
            if (escape && s.manager.IS_BLINKING && !s.player.MOVING && cells.Count > 0)
            {
                Vector2 far = cells.OrderByDescending(c => c.y).First();
                Host.Send(s.spawner.CAGES[(int)far.x, (int)far.y].gameObject, "OnMouseDown");
            }
            s.Play(0.1f);
            time += 0.1f;
        }
        Assert.Equal(escape, s.spawner.TOTAL_NUMBER_OF_SHIFTS == 150);
        if (!escape) Assert.InRange(time, 74f, 75f);
        Assert.InRange(shield.fillAmount, escape ? 0.01f : 0f, escape ? 0.99f : 0f);
        Assert.Equal((shield.fillAmount * 100).ToString("0"), shieldText.text);
        Assert.Empty(s.spawner.Get<List<GameObject>>("bonusAndTrapsInField"));
        // The first goal of level 1, 25 lines, paid 50 on the way.
        Assert.Equal(escape ? 170 : 120, s.targets.GLORY_POINTS);
        s.Play(4.5f);
        Assert.True(s.endGameBlock.activeSelf);

        // What was saved: the escape keeps the haul; the defeat loses it and the sector.
        Host.EndRun();
        KeptObjects.Build();
        Assert.Equal(escape ? 170 : 0, Store.AVAILABLE_GP);
        Assert.Equal(escape ? 3 : 0, Store.POSTULATES);
        Assert.Equal(escape ? 0 : 1, Store.instanse.owner[6, 5]);
        Assert.Equal(escape ? Foundation.foundResting : Foundation.foundRetreatDefeat, Store.CURRENT_FOUNDATION);
    }
}
