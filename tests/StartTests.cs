/*
 * Checks the game's launch flow, saved progress and achievement counters by driving scenes and
 * static data through the engine harness. Start subscribes a sceneLoaded handler that fills each
 * named scene as it loads, loads scene index 0, runs one frame and returns the active scene's
 * name. Engine.Quit followed by Engine.Reset stands for closing and relaunching the game, so
 * whatever survives that pair is what the data manager persisted.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : EngineTest
{
    TutorialReplayHack tutorialExit;

    /// <summary>
    /// Returns the scene active after one frame, which tells whether the launch went to the
    /// tutorial or to the menu.
    /// </summary>
    string Start()
    {
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "Tutorial")
            {
                Make<Transform>("Event System", tag: "Event System");
                // Kept in a field so the test can leave the tutorial later through EnterForest.
                tutorialExit = Make<TutorialReplayHack>("Tutorial Exit");
            }
            if (scene.name == "Forest") Make<BackgroundRandomizer>("Background");
            // Only the Start scene gets the start logic and loading screen; the other scenes
            // return here.
            if (scene.name != "Start") return;
            InfiniteStartScene start = Make<InfiniteStartScene>("Start Scene");
            start.tutorialSceneName = "Tutorial";
            start.menuSceneName = "Menu";
            Make<LoadingScreen>("Loading Screen");
        };
        SceneManager.LoadScene(0);
        Engine.Frame();
        return SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void FirstLaunchLoadsTheTutorialThenTheMenuOncePassed()
    {
        Assert.Equal("Tutorial", Start());
        Assert.True(Social.localUser.authenticated);
        Assert.False(FMODUnity.RuntimeManager.GetBus("bus:/Music").muted);

        Engine.Frame();
        tutorialExit.EnterForest(); Engine.Frame();
        Assert.Equal("Forest", SceneManager.GetActiveScene().name);
        // The music mute is set during the first run, and the relaunch should both skip the
        // tutorial and keep that mute while sounds stay on.
        InfiniteDataManager.ToggleMusicMute();
        Engine.Quit();
        Engine.Reset();

        Assert.Equal("Menu", Start());
        Assert.True(FMODUnity.RuntimeManager.GetBus("bus:/Music").muted);
        Assert.False(FMODUnity.RuntimeManager.GetBus("bus:/Sounds").muted);
    }

    [Fact]
    public void ProgressIsKeptAcrossRuns()
    {
        DateTime freeMoneyTime = new DateTime(2026, 1, 2, 3, 4, 5);
        InfiniteDataManager.AddMoney(500);
        InfiniteDataManager.UpgradeWorld("Forest");
        InfiniteDataManager.RegisterScore(120);
        InfiniteDataManager.SkinReceived("Red Bug");
        InfiniteDataManager.SetFreeMoneyTime(freeMoneyTime);
        InfiniteDataManager.AddGameTime(10.4f);
        InfiniteDataManager.RemoveAdsBought();
        InfiniteDataManager.ToggleSFXMute();
        Engine.Quit();
        Engine.Reset();

        Assert.Equal(500, InfiniteDataManager.GetMoneyAmount());
        // A single upgrade is expected to read back as level 2.
        Assert.Equal(2, InfiniteDataManager.GetWorldLevel("Forest"));
        Assert.Equal(120, InfiniteDataManager.GetHighScore());
        Assert.Equal(1, InfiniteDataManager.GetSkinLevel("Red Bug"));
        // Receiving a skin also makes it the selected one.
        Assert.Equal("Red Bug", InfiniteDataManager.GetSelectedSkin());
        Assert.Equal(freeMoneyTime, InfiniteDataManager.GetFreeMoneyTime());
        // Game time accumulates across runs: 10.4 saved earlier plus 5 comes back as 15.
        Assert.Equal(15, InfiniteDataManager.AddGameTime(5));
        Assert.True(InfiniteDataManager.AreAdsRemoved());
        Assert.True(InfiniteDataManager.GetSFXMute());
        Assert.False(InfiniteDataManager.GetMusicMute());
    }

    [Fact]
    public void CountersReportAtOnceOrForTheScoreScreen()
    {
        Make<InfiniteGooglePlayGateway>("Social Gateway");
        // Five world upgrades report nothing until ReportRunAchievements runs, while the money
        // counters below report as soon as the money changes.
        for (int i = 0; i < 5; i++) InfiniteDataManager.ReportWorldUpgrade();
        Assert.Empty(Social.reportedProgress);
        InfiniteDataManager.ReportRunAchievements();
        Assert.Equal(100.0, Social.reportedProgress["gp_upgrade_5"]);

        InfiniteDataManager.AddMoney(-5000);
        Assert.True(Social.reportedProgress.ContainsKey("gp_money_spend_5000"));
        InfiniteDataManager.AddMoney(5000);
        Assert.True(Social.reportedProgress.ContainsKey("gp_money_collect_5000"));
    }
}
