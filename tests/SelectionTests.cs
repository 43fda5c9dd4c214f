using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests
{
    static int ShownHorse() => Enumerable.Range(0, 6).Single(i => Play.Shown("horse" + i));

    [Fact]
    public void OpeningLoopsTheHorsesPlaysMusicAndHidesLocks()
    {
        Play.Start("horseselection", "sound=0");
        Assert.All(Play.Get<shophorses>("shophorses").horses, h => Assert.Equal(WrapMode.Loop, h.GetComponent<Animation>().wrapMode));
        Assert.True(Play.Get<AudioSource>("shophorses").isPlaying);
        Assert.All(Enumerable.Range(0, 6), i => Assert.False(Play.Shown("lock" + i)));
        Assert.False(Play.Get<Button>("unlock").interactable);
    }

    [Fact]
    public void NextAndPreviousStopAtTheEnds()
    {
        Play.Start("horseselection");
        Play.Run("click NextHorse");
        Assert.Equal(1, ShownHorse());
        Play.Run(Enumerable.Repeat("click NextHorse", 6).ToArray());
        Assert.Equal(5, ShownHorse());
        Play.Run("click PreviousHorse");
        Assert.Equal(4, ShownHorse());
        Play.Run(Enumerable.Repeat("click PreviousHorse", 6).ToArray());
        Assert.Equal(0, ShownHorse());
    }

    [Fact]
    public void SelectSavesTheHorseAndLoadsTheRace()
    {
        Play.Start("horseselection", "type=1");
        Play.Run("click NextHorse", "click NextHorse", "click select");
        Assert.Equal(2, PlayerPrefs.GetInt("horse"));
        Assert.Equal("game_normal", Application.loadedLevelName);
    }

    [Fact]
    public void GoBackReturnsToTheMenu()
    {
        Play.Start("horseselection");
        Play.Run("click GoBack");
        Assert.Equal(1, PlayerPrefs.GetInt("back"));
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void LapsStepThroughTheirCountsAndStopAtTheEnds()
    {
        Play.Start("horseselection");
        var image = Play.Get<Image>("laps");
        Assert.Equal(2, PlayerPrefs.GetInt("x"));
        Play.Run("click ForwardLap");
        Assert.Equal(3, PlayerPrefs.GetInt("x"));
        Assert.Equal("laps 3", image.sprite.name);
        Play.Run("click ForwardLap", "click ForwardLap", "click ForwardLap");
        Assert.Equal(10, PlayerPrefs.GetInt("x"));
        Play.Run("click BackwardLap");
        Assert.Equal(5, PlayerPrefs.GetInt("x"));
        Play.Run(Enumerable.Repeat("click BackwardLap", 5).ToArray());
        Assert.Equal(1, PlayerPrefs.GetInt("x"));
        Assert.Equal("laps 1", image.sprite.name);
    }
}
