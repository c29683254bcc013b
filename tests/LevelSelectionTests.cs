/*
 * Checks that with one mission cleared, level selection reports levels 0 and 1 open and the rest
 * locked, and that only tapping an open level requests loading TheCity.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectionTests : SceneTest
{
    [Fact]
    public void ClearedLevelsOpenAndOnlyAnOpenLevelLoadsTheCity()
    {
        PlayerPrefs.SetInt("MissionClear", 1);
        Host.Load("LevelSelection");
        var select = Scenes.BuildLevelSelection();
        Host.Frame(0.1f);
        Assert.Equal("0, 1", Scenes.Open(select));
        // Skips the two open levels; every later level should show its lock.
        Assert.All(select.lockedImg.Skip(2), img => Assert.True(img.active));

        Tap(select.levels[2]);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Null(Host.LoadRequested);

        Tap(select.levels[1]);
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal("TheCity", Host.LoadRequested);
        Assert.True(select.laoding.active);
    }
}
