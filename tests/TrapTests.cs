using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Traps in the battle (scene 1); the obstacles mode is J29_Obstacles.</summary>
public class TrapTests : EngineTest
{
    static List<GameObject> Traps(BattleScene s) => s.spawner.Get<List<GameObject>>("bonusAndTrapsInField")
        .Where(go => go && go.GetComponent<TrapEffectManager>() != null).ToList();

    [Fact]
    public void J25_Traps()
    {
        Random.InitState(125);
        BattleScene s = BattleScene.Start(level: 0, enemyLevel: 2, ease: true);
        s.Play(0.1f);
        s.player.FIGURE = Figure.Rook;
        s.Play(3f);
        // The first fill of the board runs on the table's first column, which allows no trap; then
        // danger 2 moves the spawner to column 7: one row in four gets a trap, eight at most.
        Assert.Empty(Traps(s));
        Assert.Equal(7, s.spawner.LIMIT);
        for (int i = 0; i < 60; i++) s.trapAssistants[0].TrapSpam(5 + i % 15, 8, 8);
        List<GameObject> traps = Traps(s);
        Assert.Equal(8, traps.Count);
        List<TrapParticleController> glows = s.trapEffects.Get<List<TrapParticleController>>("workingEffects");
        Assert.Equal(8, glows.Count);
        foreach (GameObject trap in traps)
        {
            TrapParticleController glow = trap.GetComponent<TrapEffectManager>().Get<TrapParticleController>("trapParticleController");
            Assert.True(glow.PLACED);
            Assert.Equal(new Vector3(trap.transform.position.x, 1.52f, trap.transform.position.z), glow.transform.position);
            TrapType type = trap.GetComponent<TrapEffectManager>().Get<TrapType>("type");
            Assert.True(glow.Get<ParticleSystem[]>("trapParticles")[(int)type].isPlaying);
        }

        // The hero steps on spikes, then into corruption; a trap beside him is left behind.
        s.spawner.SetTraps(1, s.player.XPOS, (int)TrapType.spikes);
        s.spawner.SetTraps(2, s.player.XPOS, (int)TrapType.flith);
        s.spawner.SetTraps(0, s.player.XPOS + 1, (int)TrapType.poison);
        GameObject spikes = Traps(s)[^3], behind = Traps(s)[^1];
        TrapParticleController spikesGlow = spikes.GetComponent<TrapEffectManager>().Get<TrapParticleController>("trapParticleController");
        TrapParticleController behindGlow = behind.GetComponent<TrapEffectManager>().Get<TrapParticleController>("trapParticleController");
        Host.Send(s.spawner.CAGES[s.player.XPOS, 1].gameObject, "OnMouseDown");
        s.Play(1f);
        Assert.True(spikes == null && behind == null);
        Assert.False(behindGlow.gameObject.activeSelf);
        Assert.Equal(80 - 5, s.hunter.ENERGY);
        Assert.True(spikesGlow.Get<ParticleSystem[]>("activationParticles")[(int)TrapType.spikes].isPlaying);
        s.Play(2.5f);
        Assert.False(spikesGlow.gameObject.activeSelf);
        Host.Send(s.spawner.CAGES[s.player.XPOS, 1].gameObject, "OnMouseDown");
        s.Play(3f);
        Assert.Equal("15%", s.filth.Get<UnityEngine.UI.Text>("filthPercentText").text);
        Assert.Equal(8, s.trapAssistants[0].Get<int>("activeTrapCounter"));

        // The purify wall sweeps the board and clears every trap on it.
        s.bandolier.PURIFY_READY = true;
        s.weapon.SendPurifyWall();
        s.Play(2.5f);
        Assert.Empty(Traps(s));
        Assert.Equal(0, s.trapAssistants[0].Get<int>("activeTrapCounter"));
        Assert.All(glows, g => Assert.True(g.Get<ParticleSystem>("clearParticle").isPlaying));
        s.Play(2.5f);
        Assert.Empty(glows);
    }
}
