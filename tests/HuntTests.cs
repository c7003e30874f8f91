/*
 * Drives the hunt in two stages: the invitation on the campaign map, and the hunt board itself.
 * The first test builds scene 6 with a hidden invitation panel. It checks that accepting and
 * refusing both clear Store.HUNT, that only accepting loads scene 9, and that only accepting adds
 * to Observer.MODES_PLAYED[3]. The second test seeds Random after building the board and before
 * the first turn. It then finds which stored layout was drawn and plays it through to a win or a
 * loss, checking the shared Store values each outcome leaves.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The hunt: its invitation on the campaign map (scene 6) and the hunt itself (scene 9).</summary>
public class HuntTests : EngineTest
{
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void J33_HuntInvitation(bool accept)
    {
        KeptObjects.Build();
        Host.StartScene(6);
        Store.HUNT = true;
        // The menu is built inactive so the curtains, the filled invite and the hidden panel are
        // all in place before it is switched on. With HUNT already set, the first frame is
        // expected to reveal the panel.
        GameObject menu = new GameObject("SecondaryMenu");
        menu.SetActive(false);
        menu.AddComponent<SecondaryMenu>().Set("curtains", SceneKit.Make<Animator>("Curtains", menu.transform).gameObject);
        StealthInvite invite = menu.AddComponent<StealthInvite>().Fill();
        GameObject panel = invite.Get<GameObject>("huntInvite");
        panel.SetActive(false);
        menu.SetActive(true);
        // This is the baseline for the played-mode count: accepting must raise it by exactly one,
        // and refusing leaves it as it was.
        int hunts = Observer.MODES_PLAYED[3];

        Host.Frame();
        Assert.True(panel.activeSelf);
        Assert.Equal("Hunt", invite.Get<Text>("inviteHuntButtonText").text);

        if (accept) invite.StartHunt();
        else invite.Refuse();
        // 1.1 seconds covers the delayed scene change. HUNT is false afterwards on both branches,
        // so either answer uses up the invitation.
        Host.Run(1.1f);
        Assert.False(Store.HUNT);
        Assert.Equal(accept ? 9 : 6, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(accept ? hunts + 1 : hunts, Observer.MODES_PLAYED[3]);
        if (!accept) Assert.False(panel.activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void J34_Hunt(bool win)
    {
        SabotageScene s = SabotageScene.Build(true);
        Random.InitState(0); // fixes the layout the repository draws
        s.WaitForTurn();

        // The kings of the drawn layout are the targets; its patrols walk after the hero's move.

        Dictionary<Vector2Int, HuntedFigure> layout = s.deck.GetComponent<StealthRepository>().Get<Dictionary<Vector2Int, HuntedFigure>[]>("allDics")
            .Single(l => l.Count == s.Pieces().Count && l.Keys.All(k => s.Enemies[k.x, k.y] != null));
        // The drawn layout is the only entry of allDics whose size equals the board's piece count
        // and whose every key holds an enemy. Its king count is the target total, and all targets
        // start in the field.
        Assert.Equal(layout.Values.Count(f => f == HuntedFigure.King), s.targets.ENEMIES_MAX);
        Assert.Equal(s.targets.ENEMIES_MAX, s.targets.ENEMIES_IN_FIELD);
        // Patrols are the pieces whose layout entry name ends in "Patrol". Their squares are
        // copied before the hero moves, so the next check can see that each one has moved.
        Dictionary<EnemyFigure, Vector2Int> patrols = s.Pieces().Where(p => layout[p.Value].ToString().EndsWith("Patrol")).ToDictionary(p => p.Key, p => p.Value);
        Assert.NotEmpty(patrols);

        // A predicate that accepts no enemy asks for a step without a capture, so only the
        // patrols' walk changes the board.
        s.MoveTo(s.NextMove(e => false));
        s.WaitForTurn();
        Assert.All(patrols, p => Assert.NotEqual(p.Value, s.Pieces()[p.Key]));

        // Taking a piece that is not a king counts nothing and raises the alarm: two pieces more.
        for (bool alarm = false; !alarm;)
        {
            // A quiet step keeps the count. The step that lands on a piece removes one and the
            // alarm adds two, so pieces + 1 holds after the enemy turn, and the loop stops there.
            int pieces = s.Pieces().Count;
            Vector2Int step = s.NextMove(e => e.FIGURE != Figure.King);
            alarm = s.Enemies[step.x, step.y] != null;
            s.MoveTo(step);
            Assert.Equal(s.targets.ENEMIES_MAX, s.targets.ENEMIES_IN_FIELD);
            s.WaitForTurn();
            Assert.Equal(alarm ? pieces + 1 : pieces, s.Pieces().Count);
        }

        // The win takes every king; the defeat stands where a piece strikes.
        int kings = s.targets.ENEMIES_MAX;
        while (win && !s.Ended)
        {
            // Plan returns null when it has no step towards a king; the test then takes any next
            // move.
            Vector2Int step = s.Plan(e => e.FIGURE == Figure.King) ?? s.NextMove(e => true);
            // kings tracks ENEMIES_IN_FIELD by hand, dropping by one only when the chosen square
            // holds a king.
            if (s.Enemies[step.x, step.y] != null && s.Enemies[step.x, step.y].FIGURE == Figure.King) kings--;
            s.MoveTo(step);
            Assert.Equal(kings, s.targets.ENEMIES_IN_FIELD);
            s.WaitForTurn();
        }
        // The defeat is forced by stepping onto a lit, empty square that Safe rejects. Run(6f)
        // then lets either ending finish.
        if (!win) s.MoveTo(s.LitSquares().First(q => s.Enemies[q.x, q.y] == null && !s.Safe(q)));
        s.Run(6f);

        Assert.True(s.Ended);
        // A win sets COPYCAT_EFFECTIVNESS[0] to 0.001 and leaves BAD_LUCK_ON_HUNT at 0. A loss
        // leaves the first at 0 and sets the second to 1.
        Assert.Equal(win ? 0.001f : 0f, Store.COPYCAT_EFFECTIVNESS[0]);
        Assert.Equal(win ? 0 : 1, Store.BAD_LUCK_ON_HUNT);
        foreach (EnemyFigure e in s.Pieces().Keys)
            if (win) Assert.IsType<int>(e.ANIMATOR.GetParameter("Death"));
            else Assert.Equal(true, e.ANIMATOR.GetParameter("NonCombat"));
        Assert.Empty(s.LitSquares());
        Assert.True(s.endGameBlock.activeSelf);
    }
}
