using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static bool Camera(int i) => Play.Get<cameracontrol>("cameracontrol").cameras[i].enabled;

    [Fact]
    public void OpeningSavesTheDefaultsCyclesTheCamerasAndHidesLocks()
    {
        Play.Start("menu", "sound=0");
        Assert.Equal(1, PlayerPrefs.GetInt("start"));
        Assert.Equal(0.65f, PlayerPrefs.GetFloat("levels"));
        Assert.True(Camera(1) && !Camera(2) && !Camera(3));
        Play.Run("wait 10.1");
        Assert.True(Camera(2) && !Camera(1) && !Camera(3));
        Play.Run("wait 6");
        Assert.True(Camera(3) && !Camera(1) && !Camera(2));
        Play.Run("wait 6");
        Assert.True(Camera(1) && !Camera(2) && !Camera(3));
        Assert.True(Play.Get<AudioSource>("cameracontrol").isPlaying);
        Assert.True(Play.Shown("sound on") && !Play.Shown("sound off"));
        Assert.False(Play.Shown("disable"));
        Assert.All(new[] { "lock0", "lock1" }, l => Assert.False(Play.Shown(l) || Play.Get<Button>(l).interactable));

        Play.Start("menu", "sound=1");
        Assert.False(Play.Get<AudioSource>("cameracontrol").isPlaying);
        Assert.True(Play.Shown("sound off") && !Play.Shown("sound on"));
    }

    [Fact]
    public void PanelsOpenAndGoBack()
    {
        Play.Start("menu");
        Play.Run("click play");
        Assert.True(Play.Shown("play panel") && !Play.Shown("main panel"));
        Assert.Equal("normal", Play.Selected.name);
        Play.Run("click back1");
        Assert.True(Play.Shown("main panel") && !Play.Shown("play panel"));
        Assert.Equal("play", Play.Selected.name);
        Play.Run("click play", "click normal");
        Assert.True(Play.Shown("difficulty panel") && !Play.Shown("play panel"));
        Assert.Equal("easy", Play.Selected.name);
        Play.Run("click back2");
        Assert.True(Play.Shown("play panel") && !Play.Shown("difficulty panel"));
        Play.Run("click timetrial");
        Assert.True(Play.Shown("tracks panel") && !Play.Shown("play panel"));
        Assert.Equal("track1", Play.Selected.name);
        Play.Run("click back3");
        Assert.True(Play.Shown("play panel") && !Play.Shown("tracks panel"));
    }

    [Fact]
    public void HurdlesLeadsToAHurdlesRace()
    {
        Play.Start("menu");
        Play.Run("click play", "click hurdles");
        Assert.True(Play.Shown("difficulty panel") && !Play.Shown("play panel"));
        Play.Run("click easy", "click select");
        Assert.Equal(2, PlayerPrefs.GetInt("type"));
        Assert.Equal("game_hurdles", Application.loadedLevelName);
    }

    [Fact]
    public void TimeTrialLeadsToItsTrackWithTheHudHidden()
    {
        Play.Start("menu");
        Play.Run("click play", "click timetrial", "click track3", "click select");
        Assert.Equal("time_trial", Application.loadedLevelName);
        Assert.Equal(3, Enumerable.Range(1, 5).Single(i => Play.Shown("track" + i)));
        Assert.False(Play.Shown("position panel") || Play.Shown("lap panel"));
    }

    [Fact]
    public void DifficultySavesTheLevelAndTheRaceType()
    {
        Play.Start("menu");
        Play.Run("click play", "click normal", "click hard");
        Assert.Equal(0.63f, PlayerPrefs.GetFloat("levels"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(1, PlayerPrefs.GetInt("type"));
        Assert.Equal("horseselection", Application.loadedLevelName);
    }

    [Fact]
    public void TimeTrialTrackSavesTheTrack()
    {
        Play.Start("menu");
        Play.Run("click track4");
        Assert.Equal(3, PlayerPrefs.GetInt("track"));
        Assert.Equal(3, PlayerPrefs.GetInt("type"));
        Assert.Equal("horseselection", Application.loadedLevelName);
    }

    [Fact]
    public void TrainingLoadsTheTrainingScene()
    {
        Play.Start("menu");
        Play.Run("click training");
        Assert.Equal(5, PlayerPrefs.GetInt("type"));
        Assert.Equal("game_training", Application.loadedLevelName);
    }

    [Fact]
    public void SoundTurnsOffAndOn()
    {
        Play.Start("menu", "sound=0");
        var music = Play.Get<AudioSource>("cameracontrol");
        Play.Run("click soundon_fun");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.False(music.isPlaying);
        Assert.True(Play.Shown("sound off") && !Play.Shown("sound on"));
        Assert.Equal("sound off", Play.Selected.name);
        Play.Run("click soundoff_fun");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(music.isPlaying);
        Assert.Equal("sound on", Play.Selected.name);
    }

    [Fact]
    public void LinksLoadTheirScenesOpenTheirAddressesAndQuit()
    {
        Play.Start("menu");
        Play.Run("click help");
        Assert.Equal("help", Application.loadedLevelName);
        Play.Start("menu");
        Play.Run("click credits");
        Assert.Equal("CREDITS 2", Application.loadedLevelName);

        Play.Start("menu");
        bool quit = false;
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        var output = Play.Printed(() => Play.Run("click moregames", "click OpenFacebook", "click twitter", "click quit"));
        Application.quitting -= quitting;
        Assert.Contains("open http://www.amazon.com/", output);
        Assert.Contains("open https://www.facebook.com/samplestudio", output);
        Assert.Contains("open https://twitter.com/samplestudio", output);
        Assert.True(quit);
    }
}
