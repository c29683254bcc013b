/*
 * Scene tests for the city game's splash, menus, missions, checkpoints and result overlays. Each
 * test builds its scripts with Make, the Scenes helpers or by hand, then drives them with Host
 * frames, clicks, touches and keys. It asserts on what Host records (textures drawn, scene load
 * requests, Time.timeScale) and on PlayerPrefs and the scripts' static fields. Static game state
 * such as CityGameManager.checkPoint and is_game_over is set directly to reach a case without
 * playing up to it. Loops run several cases in one test, calling Host.Load or Host.Clear before
 * each one.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class CityTests : SceneTest
{
    [Fact]
    public void SplashDrawsItsScreenThenLoadsSceneOne()
    {
        var screen = Make<splash>();
        screen.splashTexture = Scenes.Tex("splash");
        screen.loadingTexture = Scenes.Tex("loading");
        Host.Frame(0.1f);
        Assert.Equal(new[] { "splash", "loading" }, Host.Drawn);
        Assert.Null(Host.LoadRequested);
        Host.Frame(0.1f);
        Assert.Equal("MainMenu", Host.LoadRequested);
    }

    [Fact]
    public void MusicFollowsTheSoundSetting()
    {
        // Each tuple is (Sound setting, music playing before, music playing after). Setting 0
        // starts stopped music, 1 stops playing music, and 2 leaves playing music on.
        foreach (var (setting, playingBefore, playingAfter) in new[] { (0, false, true), (1, true, false), (2, true, true) })
        {
            Host.Clear();
            PlayerPrefs.SetInt("Sound", setting);
            var music = Make<AudioSource>("Music");
            if (playingBefore) music.Play();
            // Sound is added only after the music's state is set. So whatever it does on its first
            // frame is what the assertion sees.
            music.gameObject.AddComponent<Sound>();
            Host.Frame(0.1f);
            Assert.Equal(playingAfter, music.isPlaying);
        }
    }

    [Fact]
    public void BackAndTheAndroidEscapeKeyGoToTheMainMenu()
    {
        Host.Load("LevelSelection");
        // Tapping the level selection's back button requests MainMenu at once.
        Tap(Scenes.BuildLevelSelection().back);
        Assert.Equal("MainMenu", Host.LoadRequested);

        foreach (var platform in new[] { RuntimePlatform.WindowsEditor, RuntimePlatform.Android })
        {
            Host.Load("LevelSelection");
            Host.Platform = platform;
            Scenes.BuildLevelSelection();
            // The key is released after a single frame. So a MainMenu request 0.3 s later comes
            // from a delay started by that one press. On Android it does, and in the editor no
            // request ever comes.
            Host.KeysHeld.Add(KeyCode.Escape);
            Host.Frame(0.1f);
            Host.KeysHeld.Clear();
            Assert.Null(Host.LoadRequested);
            Run(0.3f);
            Assert.Equal(platform == RuntimePlatform.Android ? "MainMenu" : null, Host.LoadRequested);
        }
    }

    [Fact]
    public void ATouchOnALevelShowsItsPressedTextureUntilLifted()
    {
        Host.Load("LevelSelection");
        var select = Scenes.BuildLevelSelection();
        // Touch Began swaps in the level's pressed texture and plays exactly one one-shot. Ended
        // restores the plain texture.
        Touch(select.levels[3], TouchPhase.Began);
        Assert.Equal("level3 pressed", select.levels[3].texture.name);
        Assert.Single(select.GetComponent<AudioSource>().oneShots);
        Touch(select.levels[3], TouchPhase.Ended);
        Assert.Equal("level3", select.levels[3].texture.name);
    }

    [Fact]
    public void MissionZeroIsWonWithTwoCheckpointsBeforeTheClockRunsOut()
    {
        // The Frame, Run(5.3) and Run(2) calls trace the mission's start. At 0.1 s only mission 0
        // of the five is active and its instruction is shown. After 5.3 s more, the instruction is
        // hidden and the tap prompt shows. After another 2 s the clock still reads its full 01:30,
        // so it has not started counting.
        var city = Scenes.BuildCity(out var bus, out var checkpoints, out _, out _);
        Host.Frame(0.1f);
        Assert.Equal(new[] { true, false, false, false, false }, city.missions.Select(m => m.active));
        Assert.True(city.Inst[0].active);
        Run(5.3f);
        Assert.False(city.Inst[0].active);
        Assert.True(city.tap.active);
        Run(2f);
        Assert.Equal("TIME  01 : 30", city.timer.text);

        // The click clears the tap prompt and starts the clock. About 1.1 s later it reads 01:28.
        Host.Click(400, 240);
        Run(1.1f);
        Assert.False(city.tap.active);
        Assert.Equal("TIME  01 : 28", city.timer.text);
        // A bus staying 3.1 s on a checkpoint counts it. The first checkpoint does not win mission
        // 0; the second does.
        Stay(checkpoints[0], bus, 3.1f);
        Assert.Equal(1, CityGameManager.checkPoint);
        Assert.False(city.taskComp.active);
        Stay(checkpoints[1], bus, 3.1f);
        Assert.True(city.taskComp.active);
        Assert.False(city.taskFail.active);
        // Winning stores MissionClear 1, slows time to 0.01 and sets is_game_over.
        Assert.Equal(1, PlayerPrefs.GetInt("MissionClear"));
        Assert.Equal(0.01f, Time.timeScale);
        Assert.True(CityGameManager.is_game_over);
    }

    [Fact]
    public void EachMissionHasItsOwnTimeAndCheckpointCount()
    {
        // Each tuple is (level, starting clock, checkpoints needed, MissionClear saved). For
        // example, level 2 starts at 03:00 (180 s), needs 5 checkpoints and saves 3. The saved
        // value is the level plus one up to 4, so level 4 also saves 4.
        foreach (var (level, time, needed, cleared) in new[]
            { (1, "TIME  01 : 50", 3, 2), (2, "TIME  03 : 00", 5, 3), (3, "TIME  03 : 40", 6, 4), (4, "TIME  03 : 45", 7, 4) })
        {
            Host.Load("TheCity");
            PlayerPrefs.SetInt("level", level);
            var city = Scenes.BuildCity(out _, out _, out _, out _);
            Run(5.3f);
            Assert.True(city.missions[level].active);
            Assert.Equal(time, city.timer.text);
            // Setting the count one short and then exactly to the target shows the win fires at
            // the needed count and not before.
            CityGameManager.checkPoint = needed - 1;
            Host.Frame(0.1f);
            Assert.False(city.taskComp.active);
            CityGameManager.checkPoint = needed;
            Host.Frame(0.1f);
            Assert.True(city.taskComp.active);
            Assert.Equal(cleared, PlayerPrefs.GetInt("MissionClear"));
        }
    }

    [Fact]
    public void TheClockRunningOutFailsTheMissionAndNoLaterCheckpointWinsIt()
    {
        var city = Scenes.BuildCity(out _, out _, out _, out _);
        Run(5.3f);
        Host.Click(400, 240);
        // 91 one-second frames run the 90 s clock past zero. This shows the fail overlay, 00:00,
        // time at 0.01 and is_game_over.
        Run(91f, 1f);
        Assert.True(city.taskFail.active);
        Assert.Equal("TIME  00 : 00", city.timer.text);
        Assert.Equal(0.01f, Time.timeScale);
        Assert.True(CityGameManager.is_game_over);
        // Two checkpoints would win mission 0 in time. After the failure they show no win and
        // leave MissionClear at 0.
        CityGameManager.checkPoint = 2;
        Host.Frame(0.1f);
        Assert.False(city.taskComp.active);
        Assert.Equal(0, PlayerPrefs.GetInt("MissionClear"));
    }

    [Fact]
    public void ALevelOutsideTheMissionsStartsNoMissionAndNoClock()
    {
        // Level 5 has no entry among missions 0 to 4. No mission activates, instrution stays true,
        // the timer text is never set, and completionTime keeps 90.
        PlayerPrefs.SetInt("level", 5);
        var city = Scenes.BuildCity(out _, out _, out _, out _);
        Run(6f);
        Host.Click(400, 240);
        Run(1f);
        Assert.All(city.missions, m => Assert.False(m.active));
        Assert.True(city.instrution);
        Assert.Null(city.timer.text);
        Assert.Equal(90f, city.completionTime);
    }

    [Fact]
    public void ACheckpointCountsABusThatStaysThreeSecondsAndWaitsFiveAfterItLeaves()
    {
        var trigger = Make<Trigger>("checkpoint");
        trigger.child = new GameObject("arrow");
        var arrow = trigger.child.AddComponent<Animation>();
        var car = new GameObject("Car") { tag = "Car" }.AddComponent<Collider>();
        var bus = new GameObject("Bus") { tag = "Bus" }.AddComponent<Collider>();

        // A Car-tagged collider is not counted. After staying 4 s and leaving, the arrow still
        // plays and stayTime is 3.
        trigger.gameObject.SendMessage("OnTriggerEnter", car);
        Stay(trigger.gameObject, car, 4f);
        trigger.gameObject.SendMessage("OnTriggerExit", car);
        Assert.True(arrow.isPlaying);
        Assert.Equal(3f, trigger.stayTime);

        // A Bus entering stops the arrow. Leaving after only 2 s raises stayTime to 5, so the bus
        // must then stay 5 s.
        trigger.gameObject.SendMessage("OnTriggerEnter", bus);
        Assert.False(arrow.isPlaying);
        Stay(trigger.gameObject, bus, 2f);
        trigger.gameObject.SendMessage("OnTriggerExit", bus);
        Assert.Equal(5f, trigger.stayTime);
        // 4.8 s is short of 5 and counts nothing. A further 0.3 s (5.1 in all) counts the
        // checkpoint and destroys its object.
        Stay(trigger.gameObject, bus, 4.8f);
        Assert.Equal(0, CityGameManager.checkPoint);
        Assert.True(trigger.gameObject);
        Stay(trigger.gameObject, bus, 0.3f);
        Assert.Equal(1, CityGameManager.checkPoint);
        Assert.False(trigger.gameObject);
    }

    /// <summary>
    /// Builds a Pause script with four buttons, each with a normal and a pressed texture, plus a
    /// window object. It runs one 0.1 s frame so tests start after the script's first frame.
    /// </summary>
    static Pause BuildPause()
    {
        var go = new GameObject("Pause");
        go.AddComponent<AudioSource>();
        go.AddComponent<charboostAd>();
        var pause = go.AddComponent<Pause>();
        pause.pause = Scenes.Button("pause", 0.9f, 0.9f);
        pause.resume = Scenes.Button("resume", 0.5f, 0.6f);
        pause.quit = Scenes.Button("quit", 0.5f, 0.4f);
        pause.rePlay = Scenes.Button("replay", 0.5f, 0.2f);
        pause.pauseSelectors = new[] { Scenes.Tex("pause"), Scenes.Tex("pause pressed") };
        pause.resumeSelectors = new[] { Scenes.Tex("resume"), Scenes.Tex("resume pressed") };
        pause.quitSelectors = new[] { Scenes.Tex("quit"), Scenes.Tex("quit pressed") };
        pause.replaySelectors = new[] { Scenes.Tex("replay"), Scenes.Tex("replay pressed") };
        pause.pasuseWindow = new GameObject("window");
        Host.Frame(0.1f);
        return pause;
    }

    [Fact]
    public void TouchingPauseOpensTheWindowAndSlowsTimeAFifthOfASecondLater()
    {
        var pause = BuildPause();
        // The window starts hidden at y 1.5 and is shown at y 0.5 when paused.
        Assert.False(pause.pasuseWindow.active);
        Assert.Equal(1.5f, pause.pasuseWindow.transform.position.y);
        var log = Capture();

        Touch(pause.pause, TouchPhase.Began);
        Assert.Equal("pause pressed", pause.pause.texture.name);
        Touch(pause.pause, TouchPhase.Ended);
        Assert.Equal("pause", pause.pause.texture.name);
        Assert.True(pause.pasuseWindow.active);
        Assert.Equal(0.5f, pause.pasuseWindow.transform.position.y);
        // Time is unchanged right after the tap. It drops to 0.001 within the next 0.3 s and sets
        // isPaused.
        Assert.Equal(1f, Time.timeScale);
        Run(0.3f);
        Assert.Equal(0.001f, Time.timeScale);
        Assert.True(Pause.isPaused);
        Run(1f);
        // "Working111111" is logged once per pause. A second pause brings the count to 2.
        Assert.Single(Regex.Matches(log.ToString(), "Working111111"));

        Tap(pause.resume);
        Tap(pause.pause);
        Run(0.5f);
        Assert.Equal(2, Regex.Matches(log.ToString(), "Working111111").Count);

        // Resuming within 0.3 s of pausing cancels the delayed slowdown. Time stays 1 and isPaused
        // stays false.
        Tap(pause.resume);
        Tap(pause.pause);
        Tap(pause.resume);
        Run(0.3f);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Pause.isPaused);
    }

    [Fact]
    public void ResumeReplayAndQuitPutTimeBackAndHideTheWindowAndAnOverRoundCannotPause()
    {
        // Each tuple is (button, scene requested). Each button restores time, clears isPaused,
        // hides the window back at y 1.5 and requests its scene; resume requests none.
        foreach (var (button, scene) in new (Func<Pause, GUITexture>, string)[]
            { (p => p.resume, null), (p => p.rePlay, "TheCity"), (p => p.quit, "MainMenu") })
        {
            Host.Load("TheCity");
            var pause = BuildPause();
            Tap(pause.pause);
            Run(0.3f);
            Tap(button(pause));
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Pause.isPaused);
            Assert.False(pause.pasuseWindow.active);
            Assert.Equal(1.5f, pause.pasuseWindow.transform.position.y);
            Assert.Equal(scene, Host.LoadRequested);
        }

        Host.Load("TheCity");
        var over = BuildPause();
        // With the round over, the pause button neither opens the window nor slows time.
        CityGameManager.is_game_over = true;
        Tap(over.pause);
        Run(0.3f);
        Assert.False(over.pasuseWindow.active);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void GameOverShowsAnInterstitialAndSlowsTimeTwoAndAHalfSecondsLater()
    {
        // HZInterstitialAd.shown is static and carries over between tests. So the test checks it
        // grew by one rather than its value.
        int shown = HZInterstitialAd.shown;
        var screen = Scenes.AddGameOver(new GameObject("taskFail"));
        Host.Frame(0.1f);
        Assert.True(screen.audio.isPlaying);
        Assert.Equal("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.publisherId);
        Assert.Equal(shown + 1, HZInterstitialAd.shown);
        // 0.1 s + 2.3 s = 2.4 s still leaves time at 1, and 2.7 s has it at 0.001. So the slowdown
        // lands between the two.
        Run(2.3f);
        Assert.Equal(1f, Time.timeScale);
        Run(0.3f);
        Assert.Equal(0.001f, Time.timeScale);
    }

    [Fact]
    public void GameOverButtonsAnswerOnceTheRoundIsOver()
    {
        // With Sound at 1 the first frame stops the game-over audio, and pressing replay plays no
        // one-shot.
        PlayerPrefs.SetInt("Sound", 1);
        var screen = Scenes.AddGameOver(new GameObject("taskFail"));
        screen.audio.Play();
        Host.Frame(0.1f);
        Assert.False(screen.audio.isPlaying);
        // Before is_game_over is set, the quit button requests nothing.
        Tap(screen.quit);
        Assert.Null(Host.LoadRequested);

        CityGameManager.is_game_over = true;
        Touch(screen.rePlay, TouchPhase.Began);
        Assert.Equal("replay pressed", screen.rePlay.texture.name);
        Assert.Empty(screen.audio.oneShots);
        // Lifting on replay restores its texture, requests TheCity and puts time back to 1. Quit
        // then requests LevelSelection.
        Touch(screen.rePlay, TouchPhase.Ended);
        Assert.Equal("replay", screen.rePlay.texture.name);
        Assert.Equal("TheCity", Host.LoadRequested);
        Assert.Equal(1f, Time.timeScale);
        Touch(screen.quit, TouchPhase.Began);
        Assert.Equal("quit pressed", screen.quit.texture.name);
        Touch(screen.quit, TouchPhase.Ended);
        Assert.Equal("LevelSelection", Host.LoadRequested);
    }

    [Fact]
    public void WinShowsTheLeadBoltAdAndSlowsTimeASecondLater()
    {
        var leadBolt = Make<LeadBoltAd>("LeadBoltAd");
        var screen = Scenes.AddWin(new GameObject("taskComp"));
        Host.Frame(0.1f);
        Assert.True(screen.audio.isPlaying);
        // The LeadBoltAd object must exist, named LeadBoltAd, for the win screen's ad count to
        // reach 1.
        Assert.Equal(1, leadBolt.adsShown);
        // Time is still 1 at 0.9 s and is 0.001 at 1.2 s.
        Run(0.8f);
        Assert.Equal(1f, Time.timeScale);
        Run(0.3f);
        Assert.Equal(0.001f, Time.timeScale);
    }

    [Fact]
    public void WinButtonsReplayOrGoBackToLevelSelectionOnceTheRoundIsOver()
    {
        Make<LeadBoltAd>("LeadBoltAd");
        var screen = Scenes.AddWin(new GameObject("taskComp"));
        Host.Frame(0.1f);
        // Before is_game_over is set, next requests nothing.
        Tap(screen.next);
        Assert.Null(Host.LoadRequested);

        CityGameManager.is_game_over = true;
        Tap(screen.rePlay);
        Assert.Equal("TheCity", Host.LoadRequested);
        Assert.Equal(1f, Time.timeScale);
        Touch(screen.next, TouchPhase.Began);
        Assert.Equal("next pressed", screen.next.texture.name);
        // The count of 2 includes the replay tap made before this press.
        Assert.Equal(2, screen.audio.oneShots.Count);
        Touch(screen.next, TouchPhase.Ended);
        Assert.Equal("next", screen.next.texture.name);
        Assert.Equal("LevelSelection", Host.LoadRequested);
    }

    [Fact]
    public void TaskReplayReloadsTheLevelAndNextLoadsTheNext()
    {
        foreach (var next in new[] { false, true })
        {
            Host.Load("TheCity");
            var task = Make<Task>();
            task.replay = Scenes.Button("replay", 0.3f, 0.5f);
            task.next = Scenes.Button("next", 0.7f, 0.5f);
            var button = next ? task.next : task.replay;
            // A click at (400, 240) misses both buttons and requests nothing.
            Host.Click(400, 240);
            Host.Frame(0.1f);
            Assert.Null(Host.LoadRequested);
            // The button's viewport position times the screen size gives the pixel to click. Next
            // goes from TheCity to Level4, and replay reloads TheCity.
            Host.Click(button.transform.position.x * Screen.width, button.transform.position.y * Screen.height);
            Host.Frame(0.1f);
            Assert.Equal(next ? "Level4" : "TheCity", Host.LoadRequested);
        }
    }

    [Fact]
    public void ThePauseDialogFreezesTimeEachFrameAndItsButtonsRestartGoHomeOrResumeAndHideIt()
    {
        var dialog = Make<NewGuiScripteForTest>();
        dialog.GamePauseTex = Scenes.Tex("pause dialog");
        dialog.GameOverTex = Scenes.Tex("game over");
        Host.Frame(0.1f);
        // Each frame of the dialog holds time at 0 and draws the pause dialog.
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("pause dialog", Host.Drawn);
        // The GUI buttons sit along y 240. x 250 restarts TheCity, 370 goes to Splash, and 490
        // resumes, after which the next frame neither freezes time nor draws the dialog.
        ClickGui(250, 240);
        Assert.Equal("TheCity", Host.LoadRequested);
        ClickGui(370, 240);
        Assert.Equal("Splash", Host.LoadRequested);
        ClickGui(490, 240);
        Host.Frame(0.1f);
        Assert.Equal(1f, Time.timeScale);
        Assert.DoesNotContain("pause dialog", Host.Drawn);

        Host.Load("TheCity");
        Host.Drawn.Clear();
        // ShowGameOverDialog is called directly here. Each call draws only "game over" and acts on
        // the click made before it: 320 reloads TheCity and 430 goes to Splash.
        dialog.ShowGameOverDialog();
        Assert.Equal(new[] { "game over" }, Host.Drawn);
        Assert.Null(Host.LoadRequested);
        Host.Click(320, 240);
        dialog.ShowGameOverDialog();
        Assert.Equal("TheCity", Host.LoadRequested);
        Host.Click(430, 240);
        dialog.ShowGameOverDialog();
        Assert.Equal("Splash", Host.LoadRequested);
    }

    [Fact]
    public void GameManagerStartClearsOnlyGameOverAndPaused()
    {
        // All four flags and UnlockLevels are set first. Only GAME_OVER and GAME_PAUSED are
        // cleared by the first frame; GAME_QUIT, isLevelCompleted and UnlockLevels keep their
        // values.
        GameManager.GAME_OVER = GameManager.GAME_PAUSED = GameManager.GAME_QUIT = GameManager.isLevelCompleted = true;
        GameManager.UnlockLevels = 3;
        Make<GameManager>();
        Host.Frame(0.1f);
        Assert.False(GameManager.GAME_OVER);
        Assert.False(GameManager.GAME_PAUSED);
        Assert.True(GameManager.GAME_QUIT);
        Assert.True(GameManager.isLevelCompleted);
        Assert.Equal(3, GameManager.UnlockLevels);
    }
}
