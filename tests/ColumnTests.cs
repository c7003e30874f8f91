using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>The Columns of the Ancients in the battle (scene 1).</summary>
public class ColumnTests : EngineTest
{
    [Fact]
    public void J26_ColumnsOfTheAncients()
    {
        Random.InitState(26);
        BattleScene s = BattleScene.Start(level: 0, enemyLevel: 2, ease: true);
        s.Play(0.1f);
        s.player.FIGURE = Figure.Rook;
        s.Play(3f);
        List<Vector3> pillars = s.columns.Get<List<Vector3>>("pillarPositions");
        Assert.Equal(8 + 7, pillars.Count);

        // Each enemy turn raises a column, one at a time at first: its foundation on a free pillar,
        // then a brick every 1.5 s, eight high.
        Host.Send(s.spawner.CAGES[2, 1].gameObject, "OnMouseDown");
        s.Play(2f);
        ColumnBase foundation = s.controllers.GetComponentsInChildren<ColumnBase>().Single();
        Vector3 place = foundation.transform.position;
        Assert.Equal(14, pillars.Count);
        Assert.DoesNotContain(place, pillars);
        s.Play(13f);
        List<Brick> bricks = s.controllers.GetComponentsInChildren<Brick>().OrderBy(b => b.transform.position.y).ToList();
        Assert.Equal(8, bricks.Count);
        for (int i = 0; i < 8; i++)
            Assert.Equal(place + new Vector3(0, 0.502f * (i + 1), 0), bricks[i].transform.position);
        Assert.Equal(1, s.columns.LEFT_COLUMN_COUNT + s.columns.RIGHT_COLUMN_COUNT);

        // The hero takes a queen: the columns of both sides topple, with a countdown.
        GameObject queen = s.spawner.SimpleEnemySpawn(2, 3, Figure.Qween).gameObject;
        Host.Send(s.spawner.CAGES[2, 3].gameObject, "OnMouseDown");
        s.Play(1.5f);
        Assert.True(queen == null);
        Assert.Equal(0, s.columns.LEFT_COLUMN_COUNT + s.columns.RIGHT_COLUMN_COUNT);
        Assert.Equal(place.x < 0 ? 340f : 10f, foundation.transform.rotation.eulerAngles.z, 0);
        Assert.StartsWith("Wait ", s.reflector.Get<TMP_Text>("timerTMPText").text);

        // The bricks fall onto the board: one on an enemy kills it, one on a cage lies there a
        // moment; both go back to the pool.
        GameObject pawn = s.spawner.SimpleEnemySpawn(5, 6, Figure.Pawn).gameObject;
        int byColumns = Observer.instanse.Get<int[]>("otherCounter")[3];
        bricks[7].transform.position = pawn.transform.position;
        Host.Send(bricks[7].gameObject, "OnTriggerEnter", pawn);
        s.Play(0.02f);
        Assert.True(pawn == null);
        Assert.Equal(byColumns + 1, Observer.instanse.Get<int[]>("otherCounter")[3]);
        Assert.False(bricks[7].gameObject.activeSelf);
        Host.Send(bricks[6].gameObject, "OnCollisionEnter", s.spawner.CAGES[4, 4].gameObject);
        s.Play(2.6f);
        Assert.False(bricks[6].gameObject.activeSelf);
        // The foundation lies 3 s after it lands, then its pillar is free again; the countdown ends.
        Assert.False(foundation.gameObject.activeSelf);
        Assert.Contains(place, pillars);
        s.Play(1f);
        Assert.Equal("", s.reflector.Get<TMP_Text>("timerTMPText").text);
    }
}
