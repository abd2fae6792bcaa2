/*
 * Tests Navigation's fading scene loads, its queued FadeInOut calls, the back key closing one
 * layer per press, Exit, and pausing when the app goes to the background. The private loadingPanel
 * Image is read through reflection to see the fade's alpha and whether the panel is shown. Scene
 * and global flags persist across tests, so tests that leave the menu end with
 * Game.Load(Scenes.Menu).
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NavigationTests
{
    public NavigationTests() => Game.Start();

    /// <summary>
    /// Reads the private field loadingPanel from the Navigation instance; renaming that field
    /// breaks every test that uses Panel.
    /// </summary>
    static Image Panel => (Image)typeof(Navigation).GetField("loadingPanel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Navigation.Instance);

    /// <summary>
    /// Presses Escape and then runs the given seconds of game time, 1.5 by default, before the next
    /// assert.
    /// </summary>
    static void Back(float seconds = 1.5f)
    {
        EngineHost.PressKey(KeyCode.Escape);
        Game.Run(seconds);
    }

    [Fact]
    public void LoadingASceneFadesInLoadsThenFadesOut()
    {
        var events = new List<string>();
        Action started = () => events.Add("started"), finished = () => events.Add("finished");
        GameEvents.OnSceneLoadStarted += started;
        GameEvents.OnSceneLoadFinished += finished;

        // A second LoadScene during a load is not taken up: the GamePlay request with 0.5 goes
        // ahead, as the later asserts find GamePlay rather than Menu.
        Navigation.LoadScene(Scenes.GamePlay, 0.5f);
        Navigation.LoadScene(Scenes.Menu);
        Assert.True(Navigation.isInLoading && Panel.gameObject.activeSelf);
        // In the menu the back key would open the exit popup, were it not loading.
        EngineHost.PressKey(KeyCode.Escape);
        Assert.False(Notification.isNotificationOpened);
        // Pause, game-over and timeScale 0 are set in the middle of the fade so the test can see
        // the load reset them.
        GlobalData.isInPause = GlobalData.isInGameOver = true;
        Time.timeScale = 0;
        // At 0.4 s the scene is still Menu and the panel alpha is below 0.1. By 0.75 s GamePlay is
        // loaded, timeScale is 1 and both flags are cleared, while loading still goes on through
        // the fade out.
        Game.Run(0.4f);
        Assert.Equal(Scenes.Menu, Navigation.GetCurrentScene());
        Assert.True(Panel.color.a < 0.1f);
        Game.Run(0.35f);
        Assert.Equal(Scenes.GamePlay, Navigation.GetCurrentScene());
        Assert.Equal(1, Time.timeScale);
        Assert.False(GlobalData.isInPause || GlobalData.isInGameOver);
        Assert.True(Navigation.isInLoading);
        Game.Run(0.7f);
        GameEvents.OnSceneLoadStarted -= started;
        GameEvents.OnSceneLoadFinished -= finished;
        Assert.False(Navigation.isInLoading || Panel.gameObject.activeSelf);
        // The start and finish events each fire once, in that order, for the one load that ran.
        Assert.Equal(new[] { "started", "finished" }, events);
        Game.Load(Scenes.Menu);
    }

    [Fact]
    public void FadeInOutRunsQueuedCallsInOrderWhileOpaque()
    {
        var calls = new List<string>();
        Navigation.FadeInOut(() => calls.Add("first " + Panel.color.a));
        Navigation.FadeInOut(() => calls.Add("second " + Panel.color.a));
        Game.Run(0.3f);
        // Each queued call runs while the panel is opaque, alpha 1. The first runs within 0.3 s
        // and the second only after another 0.4 s, and the panel is hidden by 1 s.
        Assert.Equal(new[] { "first 1" }, calls);
        Game.Run(0.4f);
        Assert.Equal(new[] { "first 1", "second 1" }, calls);
        Game.Run(0.3f);
        Assert.False(Panel.gameObject.activeSelf);
    }

    [Fact]
    public void TheBackKeyClosesOneLayerPerPress()
    {
        // Opens four layers: settings, language, the progress bar and a news popup. Each Back
        // closes the topmost: the popup, then the progress bar, language and settings. With
        // nothing open in the menu, Back shows the exit popup, and the next Back closes it.
        var menu = UIMenu.Instance;
        menu.settingsPanel.SetActive(UIMenu.isSettingsPanelOpen = true);
        menu.languagePanel.SetActive(UIMenu.isLanguagePanelOpen = true);
        Notification.ShowProgressBar();
        Notification.OpenPopUp("t", "d", NotificationType.News);
        Game.Run(0.5f);

        Back();
        Assert.False(Notification.isNotificationOpened);
        Assert.True(Notification.isProgressbarOpened);
        Back();
        Assert.False(Notification.isProgressbarOpened);
        Assert.True(UIMenu.isLanguagePanelOpen);
        Back();
        Assert.False(UIMenu.isLanguagePanelOpen || menu.languagePanel.activeSelf);
        Assert.True(UIMenu.isSettingsPanelOpen);
        Back();
        Assert.False(UIMenu.isSettingsPanelOpen || menu.settingsPanel.activeSelf);
        Back();
        Assert.True(Notification.Instance.exitPopup.gameObject.activeSelf);
        Back();
        Assert.False(Notification.isNotificationOpened);

        // With the purchase page active, Back goes to GamePlay. During play it pauses, and 2.5 s
        // is given to resume. On game over it destroys the current page and stays in GamePlay.
        UI.Instance.currentActivePage = UI.Instance.purchasePrefab;
        Back();
        Assert.Equal(Scenes.GamePlay, Navigation.GetCurrentScene());
        GlobalData.isInGamePlay = true;
        Back();
        Assert.True(GlobalData.isInPause && Notification.Instance.pausePopup.gameObject.activeSelf);
        Back(2.5f);
        Assert.False(GlobalData.isInPause);
        var page = UI.Instance.currentActivePage;
        GlobalData.isInGamePlay = false;
        GlobalData.isInGameOver = true;
        Back();
        // Assert.False on a Unity object passes once the object is destroyed, because its bool
        // conversion then gives false.
        Assert.False(page);
        Assert.Equal(Scenes.GamePlay, Navigation.GetCurrentScene());
        Game.Load(Scenes.Menu);
    }

    [Fact]
    public void ExitAsksInTheMenuAndGoesToGamePlayElsewhere()
    {
        // In the menu, Exit asks with the localized exit title and quit_the_game text. In GamePlay
        // it destroys the current page and opens no popup.
        Navigation.Instance.Exit();
        Game.Run(0.5f);
        var exit = Notification.Instance.exitPopup;
        Assert.True(exit.gameObject.activeSelf);
        Assert.Equal((Localize.GetTextValue("exit"), Localize.GetTextValue("quit_the_game")), (exit.titleText.text, exit.descriptionText.text));
        Notification.Cancel();
        Game.Run(0.5f);

        Game.Load(Scenes.GamePlay);
        var page = UI.Instance.currentActivePage;
        Navigation.Instance.Exit();
        Game.Run(1.5f);
        Assert.False(page);
        Assert.Equal(Scenes.GamePlay, Navigation.GetCurrentScene());
        Assert.False(Notification.isNotificationOpened);
        Game.Load(Scenes.Menu);
    }

    [Fact]
    public void GoingToTheBackgroundPausesOnlyDuringPlay()
    {
        // Going to the background outside play does not pause. During play it stops time and shows
        // the pause popup, and Back resumes to timeScale 1.
        EngineHost.SetPaused(true);
        Assert.False(GlobalData.isInPause);
        GlobalData.isInGamePlay = true;
        EngineHost.SetPaused(true);
        Game.Run(0.5f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(GlobalData.isInPause && Notification.Instance.pausePopup.gameObject.activeSelf);
        Back(2.5f);
        GlobalData.isInGamePlay = false;
        Assert.Equal(1, Time.timeScale);
    }
}
