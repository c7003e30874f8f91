/*
 * Builds one Observer, checks that it becomes the static instance, feeds its static hooks a fixed
 * series of events, then compares the recorded counters with the expected totals.
 */
using UnityEngine;
using Xunit;

public class ObserverTests : EngineTest
{
    [Fact]
    public void J03_Statistics()
    {
        Observer observer = SceneKit.Make<Observer>("Observer");
        Assert.Same(observer, Observer.instanse);

        Observer.FixStart(8);
        Observer.FixStart(3);
        Observer.OnTraversedLine();
        Observer.OnReplenishHealth(3);
        Observer.OnReplenishHealth(5);
        Observer.QweenDown(2);

        Assert.Equal(new[] { 0, 0, 1, 0 }, Observer.MODES_PLAYED);
        Assert.Equal(2, Observer.CURRENT_REVILATIONS);
        int[] other = observer.Get<int[]>("otherCounter");
        Assert.Equal(1, other[0]);
        // Eight equals the two replenished amounts, 3 + 5.
        Assert.Equal(8, other[1]);
    }
}
