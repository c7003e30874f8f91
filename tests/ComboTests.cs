using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The combo of kills without a wound, on level 0 of the battle (scene 1).</summary>
public class ComboTests : EngineTest
{
    [Fact]
    public void J27_Combo()
    {
        Random.InitState(27);
        BattleScene s = BattleScene.Start(level: 0, enemyLevel: 2, ease: true);
        RectTransform indicator = s.comboMover.Get<RectTransform>("rectTransform");
        s.Play(1f);
        // The indicator rests at its start for 2 s, then flies in for 2 s and its mover stops.
        Assert.Equal(new Vector3(-200, 500, 0), indicator.position);
        s.Play(3.1f);
        Assert.Equal(new Vector3(200, 500, 0), indicator.position);
        Assert.False(s.comboMover.gameObject.activeSelf);

        ComboIndicator[] lights = s.combo.Get<ComboIndicator[]>("comboIndicators");
        int glory = s.targets.GLORY_POINTS, postulates = s.targets.POSTULATES;
        int[] paid = new int[4];
        for (int kill = 0; kill < 4; kill++)
        {
            Observer.OnEnemyKilledByPlayer(Figure.Pawn);
            paid[kill] = s.targets.GLORY_POINTS - glory;
            glory = s.targets.GLORY_POINTS;
        }
        Assert.Equal(new[] { 2, 4, 8, 16 }, paid);
        s.Play(0.6f);
        Assert.All(lights.Take(4), l => Assert.Same(l.Get<Sprite[]>("sprites")[1], l.GetComponent<Image>().sprite));
        // The fifth kill pays three postulates and shows the combo card, then the lights go out.
        Observer.OnEnemyKilledByPlayer(Figure.Knight);
        Assert.Equal(glory, s.targets.GLORY_POINTS);
        Assert.Equal(postulates + 3, s.targets.POSTULATES);
        Assert.Single(s.canvas.GetComponentsInChildren<CardRoatation>());
        // Kills while the lights go out count for nothing.
        s.Play(0.5f);
        Observer.OnEnemyKilledByPlayer(Figure.Pawn);
        Assert.Equal(glory, s.targets.GLORY_POINTS);
        s.Play(1.5f);
        Assert.All(lights, l => Assert.Same(l.Get<Sprite[]>("sprites")[0], l.GetComponent<Image>().sprite));

        // A wound breaks the chain: the next kill starts again from 2.
        Observer.OnEnemyKilledByPlayer(Figure.Pawn);
        Observer.OnEnemyKilledByPlayer(Figure.Pawn);
        Assert.Equal(glory + 2 + 4, s.targets.GLORY_POINTS);
        Observer.OnRecieveAttack(-5);
        s.Play(0.5f);
        Observer.OnEnemyKilledByPlayer(Figure.Pawn);
        Assert.Equal(glory + 2 + 4 + 2, s.targets.GLORY_POINTS);
    }
}
