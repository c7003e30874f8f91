using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The night sabotage (scene 8), played on its 10x10 board.</summary>
public class SabotageTests : EngineTest
{
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void J32_Sabotage(bool win)
    {
        SabotageScene s = SabotageScene.Build(false);
        Store.SABOTAGE = true;
        Store.TEMPLES[8] = 1;
        Store.POSTULATES = 20;
        Store.AVAILABLE_GP = 100;
        Random.InitState(8); // fixes the layout the repository draws
        s.WaitForTurn();

        // The 10x10 board holds one of the repository's layouts; the hero starts on the first row.
        Assert.Equal(100, s.spawner.CAGES.Length);
        Dictionary<Vector2Int, Figure>[] layouts = s.deck.GetComponent<SabotageRepository>().Get<Dictionary<Vector2Int, Figure>[]>("allDics");
        Assert.Contains(layouts, l => l.Count == s.targets.ENEMIES_MAX && l.All(p => s.Enemies[p.Key.x, p.Key.y] != null && s.Enemies[p.Key.x, p.Key.y].FIGURE == p.Value));
        Assert.Equal(0, s.HeroSquare.x);
        int left = s.targets.ENEMIES_MAX;
        Assert.Equal(left, s.targets.ENEMIES_IN_FIELD);

        // Each capture counts down; the defeat takes one piece, then stands where a piece strikes.
        while (!s.Ended && (win || left == s.targets.ENEMIES_MAX))
        {
            Vector2Int step = s.NextMove(e => true);
            if (s.Enemies[step.x, step.y] != null) left--;
            s.MoveTo(step);
            Assert.Equal(left, s.targets.ENEMIES_IN_FIELD);
            s.WaitForTurn();
        }
        if (!win) s.MoveTo(s.LitSquares().First(q => s.Enemies[q.x, q.y] == null && !s.Safe(q)));
        s.Run(6f);

        // A win pays 4 postulates and 100 glory (counter-sabotage 1); a defeat costs one postulate
        // and 25 glory per piece left, down to none.
        Assert.True(s.Ended);
        Assert.Equal(win ? 0 : left, s.targets.ENEMIES_IN_FIELD);
        Assert.Equal(win ? 24 : 20 - left, Store.POSTULATES);
        Assert.Equal(win ? 200 : 0, Store.AVAILABLE_GP);
        Assert.Equal(win ? Foundation.foundSabotageVictory : Foundation.foundSabotageDefeat, Store.CURRENT_FOUNDATION);
        Assert.False(Store.SABOTAGE);
        Assert.Empty(s.LitSquares());
        Assert.True(s.endGameBlock.activeSelf);
    }
}
