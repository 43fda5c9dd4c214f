using UnityEngine;
using Xunit;

public class WaypointTests
{
    [Fact]
    public void RivalMovesOnAtEachWp1TriggerAndWrapsPastTheLast()
    {
        Play.Start("game_normal", Play.Race);
        var mover = Play.Get<automove1>("rival1");
        mover.enabled = false;
        int before = mover.WPindexPointer;
        mover.transform.position = mover.waypoints[5].position;
        Game.Step();
        Assert.Equal(before + 1, mover.WPindexPointer);
        mover.WPindexPointer = mover.waypoints.Length - 1;
        mover.transform.position = mover.waypoints[10].position;
        Game.Step();
        Assert.Equal(0, mover.WPindexPointer);
    }
}
