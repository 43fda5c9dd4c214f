using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
    const string Hurdles = "type=2 x=2 start=1 levels=0.65 horse=0 track=0 sound=0";

    static float Heading(GameObject g)
    {
        var forward = g.transform.TransformDirection(Vector3.forward);
        return (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI);
    }

    static float Stride(Transform horse)
    {
        var before = horse.position;
        Game.Step();
        return (horse.position - before).magnitude;
    }

    [Fact]
    public void ChosenHorseAndTrackAreShownAndSoundsPlayOnceStarted()
    {
        Play.Start("game_normal", "type=1 x=2 start=0 levels=0.65 horse=3 track=2 sound=0");
        Assert.Equal(3, Enumerable.Range(0, 6).Single(i => Play.Shown("horse" + i)));
        Assert.Equal(3, Enumerable.Range(1, 5).Single(i => Play.Shown("track" + i)));
        Assert.False(Play.Get<AudioSource>("hooves").isPlaying);
        PlayerPrefs.SetInt("start", 1);
        Play.Run("press UpArrow", "wait 0.5", "release UpArrow");
        Assert.True(Play.Get<AudioSource>("hooves").isPlaying);
        Assert.True(Play.Obj("horse3").transform.position.z > 5);
    }

    [Fact]
    public void KeysGallopCoastWalkBackTurnAndJump()
    {
        Play.Start("game_normal", Play.Race);
        var horse = Play.Obj("horse0");
        var animation = horse.GetComponent<Animation>();
        Play.Run("press UpArrow", "wait 1");
        Assert.True(horse.transform.position.z > 10);
        Assert.True(animation.IsPlaying("Gallop"));
        Assert.True(Play.Get<Animation>("carl").IsPlaying("player_runi"));
        Play.Run("release UpArrow", "wait 0.5");
        float coasting = horse.transform.position.z;
        Play.Run("wait 2");
        float stopped = horse.transform.position.z;
        Assert.True(stopped > coasting);
        Assert.True(animation.IsPlaying("Idle03"));
        Assert.True(Play.Get<Animation>("carl").IsPlaying("player_idlei"));
        Play.Run("wait 1");
        Assert.Equal(stopped, horse.transform.position.z);
        Play.Run("press DownArrow", "wait 0.5", "release DownArrow");
        Assert.True(horse.transform.position.z < stopped);
        Play.Run("press RightArrow", "wait 0.2", "release RightArrow");
        Assert.Equal(10, Heading(horse), 1);
        Play.Run("press LeftArrow", "wait 0.1", "release LeftArrow");
        Assert.Equal(5, Heading(horse), 1);
        Play.Run("press A", "wait 0.02", "release A");
        Assert.True(animation.IsPlaying("Jump"));
        // Up released while paused, in frames with no physics step: the coast and the jockey's stop come on resuming
        Play.Run("press UpArrow", "wait 1", "press Escape", "wait 0.1", "release Escape", "release UpArrow", "wait 0.1", "click resume", "wait 0.1");
        var resumed = horse.transform.position;
        Play.Run("wait 0.5");
        Assert.NotEqual(resumed, horse.transform.position);
        Assert.True(Play.Get<Animation>("carl").IsPlaying("player_idlei"));
    }

    [Fact]
    public void GamepadTouchAndTiltRideToo()
    {
        Play.Start("game_normal", Play.Race);
        var horse = Play.Obj("horse0");
        Play.Run("press RightTrigger", "wait 1", "release RightTrigger", "wait 3");
        float z = horse.transform.position.z;
        Assert.True(z > 10);
        Play.Run("press run", "wait 1");
        Assert.True(Play.Get<Animation>("carl").IsPlaying("player_runi"));
        Play.Run("release run", "wait 3");
        Assert.True(horse.transform.position.z > z + 10);
        Play.Run("press LeftStickRight", "wait 0.2", "release LeftStickRight", "wait 0.02");
        Assert.Equal(10, Heading(horse), 1);
        Play.Run("tilt -1", "wait 0.1", "tilt 0");
        Assert.Equal(-5, Heading(horse), 1);
        Play.Run("press jump", "wait 0.02", "release jump");
        Assert.True(horse.GetComponent<Animation>().IsPlaying("Jump"));
        Play.Run("press Action1", "wait 0.04", "release Action1", "wait 0.02");
        Assert.True(horse.GetComponent<Animation>().IsPlaying("Jump"));
    }

    [Fact]
    public void SpeedGrowsWithTheTimeHeldUpToTheDifficultysTop()
    {
        Play.Start("game_normal", Play.Race.Replace("levels=0.65", "levels=0.67"));
        var horse = Play.Obj("horse0").transform;
        Play.Run("press UpArrow", "wait 0.1");
        Assert.Equal(0.4f, Stride(horse), 3);
        Play.Run("wait 0.5");
        Assert.Equal(0.5f, Stride(horse), 3);
        Play.Run("wait 0.5");
        Assert.Equal(0.6f, Stride(horse), 3);
        Play.Run("wait 0.5");
        Assert.Equal(0.67f, Stride(horse), 3);
        Play.Run("release UpArrow");
    }

    [Fact]
    public void FiveObstacleHitsKillTheHorseAndEndTheRace()
    {
        Play.Start("game_hurdles", Hurdles);
        var horse = Play.Obj("horse0");
        var mover = horse.GetComponent<HorseMover>();
        Play.Touch(horse, "obstacle");
        Assert.Equal(1, mover.DamageCount);
        Assert.True(Play.Shown("health1") && !Play.Shown("health0"));
        for (int hit = 2; hit <= 5; hit++)
        {
            horse.transform.position = Vector3.zero;
            Play.Run("wait 1.1");
            Play.Touch(horse, "obstacle");
        }
        Assert.Equal(5, mover.DamageCount);
        Play.Run("wait 1");
        Assert.True(horse.GetComponent<Animation>().IsPlaying("Death"));
        Assert.False(Play.Shown("result"));
        Play.Run("wait 1.1");
        Assert.True(Play.Shown("result"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void AnObstacleHitCountsOnceASecond()
    {
        Play.Start("game_hurdles", Hurdles);
        var horse = Play.Obj("horse0");
        Play.Touch(horse, "obstacle");
        horse.transform.position = Vector3.zero;
        Play.Run("wait 0.5");
        Play.Touch(horse, "obstacle");
        Assert.Equal(1, horse.GetComponent<HorseMover>().DamageCount);
        horse.transform.position = Vector3.zero;
        Play.Run("wait 0.6");
        Play.Touch(horse, "obstacle");
        Assert.Equal(2, horse.GetComponent<HorseMover>().DamageCount);
    }

    [Fact]
    public void TheRaceEndsWhenThePlayersLapsAreDone()
    {
        Play.Start("game_normal", Play.Race.Replace("x=2", "x=1"));
        Play.Run("wait 1.5");
        Assert.Equal("1 / 1", Play.Get<Text>("lap").text);
        Assert.Matches("^[1-8] / 8$", Play.Get<Text>("position").text);
        Play.Run("press UpArrow", "press RightArrow", "wait 5");
        Assert.False(Play.Shown("result"));
        Play.Run("wait 3", "release UpArrow", "release RightArrow");
        Assert.Equal(1, Play.Get<RaceRanking>("RaceRanking").lapcount[0]);
        Assert.True(Play.Shown("result"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("start"));
    }

    [Fact]
    public void ALapCountsOnlyWhenAllFourCheckpointsArePassed()
    {
        Play.Start("game_normal", Play.Race);
        var rival = Play.Obj("rival3");
        var laps = Play.Get<RaceRanking>("RaceRanking").lapcount;
        Play.Touch(rival, "checkpoint1");
        Play.Touch(rival, "checkpoint2");
        Play.Touch(rival, "checkpoint3");
        Play.Touch(rival, "checkpoint1");
        Assert.Equal(0, laps[3]);
        Play.Touch(rival, "checkpoint4");
        Assert.Equal(1, laps[3]);
    }

    [Fact]
    public void EachHorsesProgressAlongItsLaneIsCounted()
    {
        Play.Start("game_normal", Play.Race);
        var ranking = Play.Get<RaceRanking>("RaceRanking");
        var start = ranking.horses.ToArray();
        Play.Run("wait 4");
        Assert.All(Enumerable.Range(2, 6), k => Assert.True(ranking.horses[k] > start[k]));
        Assert.Equal(-2, ranking.horses[0]);
        Assert.Equal("8 / 8", Play.Get<Text>("position").text);
    }

    [Fact]
    public void TheRankFollowsTheProgressCounts()
    {
        Play.Start("game_normal", Play.Race);
        var ranking = Play.Get<RaceRanking>("RaceRanking");
        new[] { 50, 100, 10, 60, 10, 10, 10, 10 }.CopyTo(ranking.horses, 0);
        Play.Run("wait 1.5");
        Assert.Equal(3, ranking.ranking);
        Assert.Equal("3 / 8", Play.Get<Text>("position").text);
    }

    [Fact]
    public void TheStartGateAppearsAfterTenSecondsAndItsFinishLineEndsTheRace()
    {
        Play.Start("time_trial", Play.Race.Replace("type=1", "type=3"));
        Assert.False(Play.Shown("start gate"));
        Play.Run("wait 10.1");
        Assert.True(Play.Shown("start gate"));
        Assert.False(Play.Shown("result"));
        Play.Touch(Play.Obj("horse0"), "finish line");
        Play.Run("wait 0.6");
        Assert.True(Play.Shown("result"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RivalsGallopAtTheirTopSpeedAlongTheirWaypointsAndJumpObstacles()
    {
        Play.Start("game_hurdles", Hurdles);
        var rival = Play.Obj("rival3");
        var animation = rival.GetComponent<Animation>();
        var mover = rival.GetComponent<automove1>();
        Play.Run("wait 1");
        Assert.True(animation.IsPlaying("Gallop") && !animation.IsPlaying("Jump"));
        Assert.InRange(Stride(rival.transform), 0.4f, 0.6f);
        Play.Run("wait 4");
        Assert.True(mover.WPindexPointer >= 3);
        Assert.True((mover.waypoints[mover.WPindexPointer].position - rival.transform.position).magnitude < 20);
        Assert.True(animation.IsPlaying("Jump"));
        // with nothing ahead for its ray, it still moves on to its next waypoint
        int at = mover.WPindexPointer;
        rival.transform.position = new Vector3(500, 0, 500);
        Play.Run("wait 1");
        Assert.NotEqual(at, mover.WPindexPointer);
    }

    [Fact]
    public void TheCameraCyclesFiveViews()
    {
        Play.Start("game_normal", Play.Race);
        for (int view = 1; view <= 5; view++)
        {
            int i = view % 5;
            Play.Run("press C", "wait 0.02");
            Assert.True(Play.Shown("view" + i));
            Assert.Equal(i != 1, Play.Shown("player"));
            Assert.Equal(i > 1, Play.Shown("name tags"));
            Play.Run("release C", "wait 0.02");
            Assert.Equal(new[] { i }, Enumerable.Range(0, 5).Where(v => Play.Shown("view" + v)));
        }
    }

    [Fact]
    public void EscapePausesAndThePauseMenuResumesRestartsOrGoesHome()
    {
        Play.Start("game_normal", Play.Race);
        var music = Play.Get<AudioSource>("music");
        Assert.True(music.isPlaying);
        Play.Run("press Escape", "wait 0.04", "release Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.False(music.isPlaying);
        Assert.True(Play.Shown("pause menu"));
        Assert.Equal("resume", Play.Selected.name);
        Play.Run("click resume");
        Assert.Equal(1, Time.timeScale);
        Assert.True(music.isPlaying);
        Assert.False(Play.Shown("pause menu"));
        var pause = Play.Get<pause>("pause");
        Play.Run("click restart");
        Assert.Equal("game_normal", Application.loadedLevelName);
        Assert.NotSame(pause, Play.Get<pause>("pause"));
        Play.Run("click home");
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void TrainingStartsAfterASecondAndStartsAgainAtFiveHits()
    {
        Play.Start("game_training", "type=5 start=0 levels=0.65 horse=1 sound=0");
        Play.Run("wait 0.9");
        Assert.Equal(0, PlayerPrefs.GetInt("start"));
        Play.Run("wait 0.2");
        Assert.Equal(1, PlayerPrefs.GetInt("start"));
        var horse = Play.Obj("horse1");
        var rival = Play.Obj("rival1").transform.position;
        Play.Run("press UpArrow", "wait 0.5", "release UpArrow");
        Assert.True(horse.transform.position.z > 5);
        Assert.True((Play.Obj("rival1").transform.position - rival).magnitude > 5);
        for (int hit = 1; hit <= 5; hit++)
        {
            horse.transform.position = Vector3.zero;
            Play.Run("wait 1.1");
            Play.Touch(horse, "obstacle");
        }
        Play.Run("wait 0.04");
        Assert.Equal("game_training", Application.loadedLevelName);
        Assert.NotSame(horse, Play.Obj("horse1"));
        Assert.Equal(0, Play.Get<HorseMover>("horse1").DamageCount);
    }
}
