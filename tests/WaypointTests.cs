using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WaypointTests
{
    [Fact]
    public void RivalMovesOnAtEachWp1TriggerAndWrapsPastTheLast()
    {
        automove1 mover = null;
        SceneManager.scenes.Add(("join", () =>
        {
            var rival = new GameObject("rival1");
            rival.AddComponent<Animation>();
            rival.AddComponent<SphereCollider>();
            mover = rival.AddComponent<automove1>();
            mover.enabled = false;
            rival.AddComponent<WaypointTrigger>().mover = mover;
            mover.waypoints = new Transform[2];
            for (int i = 0; i < 2; i++)
            {
                var wp = new GameObject("wp" + i) { tag = "wp1" };
                wp.transform.position = new Vector3(0, 0, 10 * (i + 1));
                wp.AddComponent<SphereCollider>().isTrigger = true;
                mover.waypoints[i] = wp.transform;
            }
        }));
        Application.LoadLevel("join");
        PlayerLoop.Frame();
        PlayerLoop.Frame();
        Assert.Equal(0, mover.WPindexPointer);
        mover.transform.position = new Vector3(0, 0, 10);
        PlayerLoop.Frame();
        Assert.Equal(1, mover.WPindexPointer);
        mover.transform.position = new Vector3(0, 0, 20);
        PlayerLoop.Frame();
        PlayerLoop.Frame();
        Assert.Equal(0, mover.WPindexPointer);
    }
}
