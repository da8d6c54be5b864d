/*
 * Integration tests that boot the game with its shipped tables and drive scenes and windows
 * through the player's text commands: wait, ls, click, attach and back. They check the resulting
 * hierarchy listing, callback order and the engine's exception list. Time moves only through
 * player.Frame or wait commands, so each timed assertion brackets a moment: something has not
 * happened before it and has happened after it. Tests that need the main scene go through
 * ToMainScene, which takes two frames before its windows are listed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The player's start, its scenes and the window framework, driven as the player drives them.
public class WindowFrameworkTests : EngineTest
{
    /// <summary>
    /// xUnit builds a fresh instance for every test, so the tables are loaded and the player
    /// started again each time.
    /// </summary>
    public WindowFrameworkTests()
    {
        LoadShippedTables();
        player.Start();
    }

    // The scene loads at the end of a frame and lands on its main window in the next.
    void ToMainScene()
    {
        LoadingSceneLogic.LoadToMainScene();
        player.Frame();
        player.Frame();
    }

    [Fact]
    public void GameStartsIntoTheLoadingSceneAndRunsFrames()
    {
        int frame = Time.frameCount;
        // One second of waiting runs at least 30 frames and leaves the game in the loading scene.
        player.Command("wait 1");
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        Assert.NotNull(LoadingSceneLogic.inst);
        Assert.True(Time.frameCount >= frame + 30);
        // Switching the step rewrites the step label. The listing prints a label's text after a
        // colon and a component value in brackets.
        LoadingSceneLogic.inst.SetNetSmLoginStep();
        string ls = player.Command("ls");
        Assert.Contains("LoadingSceneLogic/stepLabel: Logging in\n", ls);
        Assert.Contains("LoadingSceneLogic/progressBar [progress]: 0.", ls);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void MainSceneLoadsWithItsManagersAndHiddenWindows()
    {
        // Before its first frame the new scene's windows are not on screen; then it lands on its main
        // window, whose overlay waits for the tournament status (no server here).
        LoadingSceneLogic.LoadToMainScene();
        player.Frame();
        // After the first frame the listing holds only the scene name and no windows yet.
        Assert.Equal("scene MainScene", player.Command("ls"));
        player.Frame();
        string ls = player.Command("ls");
        Assert.Contains("MainSceneWindowManager/gameMainWindow", ls);
        Assert.Contains("MainSceneWindowManager/waitingServerRespWindow", ls);
        Assert.NotNull(MainSceneWindowManager.instance);
        Assert.NotNull(GlobalWindowManager.instance);
        Assert.False(MainSceneWindowManager.instance.confirmWindow.gameObject.activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void ConfirmWindowShowsItsTextsAndOkRunsItsActionsInOrder()
    {
        ToMainScene();
        List<string> order = new List<string>();
        // The first action runs when the window hides and the second when it finishes, and the
        // list records the order in which they fire.
        MainSceneWindowManager.instance.confirmWindow.Show("Title", "Body", () => order.Add("hide"), () => order.Add("finish"));
        // While it appears, its top collider takes the touch.
        Assert.Equal("no touch reaches MainSceneWindowManager/confirmWindow/okBtnGo: below the raised MainSceneWindowManager/confirmWindow/windowTopCollideGo",
            player.Command("click MainSceneWindowManager/confirmWindow/okBtnGo"));
        Assert.Empty(order);
        // After half a second the window has settled, so its labels and button can be listed and
        // clicked.
        player.Command("wait 0.5");
        string ls = player.Command("ls");
        Assert.Contains("MainSceneWindowManager/confirmWindow\n", ls);
        Assert.Contains("titleLabel: Title", ls);
        Assert.Contains("contentLabel: Body", ls);
        Assert.Contains("okBtnGo/okBtnLabel: OK", ls);
        player.Command("click MainSceneWindowManager/confirmWindow/okBtnGo");
        // OK runs the hide action at once. The finish action follows only after a further half
        // second, by which time the window has left the listing.
        Assert.Equal(new[] { "hide" }, order);
        player.Command("wait 0.5");
        Assert.Equal(new[] { "hide", "finish" }, order);
        Assert.DoesNotContain("confirmWindow", player.Command("ls"));
    }

    [Fact]
    public void AttachPlacesAScriptInTheSceneWhereItRuns()
    {
        // An empty reply means the script type was found and placed, and the script runs on the
        // next frame.
        Assert.Equal("", player.Command("attach TestTransformCollide"));
        player.Frame();
        // Its source's box collider, as a blank placeholder holds it: a unit box at the origin.
        Assert.Contains("Error: (-0.5, -0.5, 1.0, 1.0)", Log);
        // An unknown type name is reported in the reply and adds no exception.
        Assert.Equal("no script type NoSuchScript", player.Command("attach NoSuchScript"));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void WaitingOverlayClosesOnlyForItsCodeOrOneThousandAway()
    {
        ToMainScene();
        // The main window's overlay, waiting for the tournament status that no server answers here.
        WaitingServerRespWindow waiting = MainSceneWindowManager.instance.waitingServerRespWindow;
        // After 1.5 s the overlay is still waiting on the tournament status request.
        player.Command("wait 1.5");
        Assert.True(waiting.IsWaitingMsg((int)MessageCode.cs_get_tournament_status_req));
        // Hiding with any other code leaves the overlay shown.
        BaseWindowManager.HideWaitingServerRespWindow(WindowID_Sysdefine.WindowID_GameMainWindow + 1);
        player.Command("wait 0.5");
        Assert.True(waiting.gameObject.activeSelf);
        BaseWindowManager.HideWaitingServerRespWindow((int)MessageCode.cs_get_tournament_status_req);
        player.Command("wait 0.5");
        Assert.False(waiting.gameObject.activeSelf);
    }

    [Fact]
    public void BackReachesOnlyTheTopWindow()
    {
        ToMainScene();
        List<string> cancelled = new List<string>();
        // Both windows are open with only cancel actions set, and the yes/no window, shown last,
        // sits on top.
        MainSceneWindowManager.instance.confirmWindowEx.Show("A", "a", (Action)null, null, () => cancelled.Add("A"));
        MainSceneWindowManager.instance.yesNoConfirmWindow.Show("B", "b", (Action)null, null, () => cancelled.Add("B"));
        player.Command("wait 0.5");
        player.Command("back");
        player.Command("wait 0.5");
        // Back cancels and hides only the top window, while the one beneath stays open and its
        // cancel never runs.
        Assert.Equal(new[] { "B" }, cancelled);
        Assert.False(MainSceneWindowManager.instance.yesNoConfirmWindow.gameObject.activeSelf);
        Assert.True(MainSceneWindowManager.instance.confirmWindowEx.gameObject.activeSelf);
    }

    [Fact]
    public void BlackScreenSwitchRunsItsActionAtFullBlackThenFadesOut()
    {
        Application.LoadLevel(SceneNameUtil.game_scene);
        player.Frame();
        BlackScreenSwitchWindow window = GameInWindowManager.instance.blackScreenSwitchWindow;
        float alphaAtAction = -1f;
        // The action records the black layer's alpha at the moment it runs, and -1 means it has
        // not run yet.
        window.Show(() => alphaAtAction = window.blackBgWidget.color.a);
        player.Command("wait 0.5");
        // At 0.5 s the screen is still darkening. By 0.7 s the action has run at full black, and
        // half a second later the window has faded to zero alpha and hidden.
        Assert.Equal(-1f, alphaAtAction);
        player.Command("wait 0.2");
        Assert.Equal(1f, alphaAtAction);
        Assert.True(window.gameObject.activeSelf);
        player.Command("wait 0.5");
        Assert.False(window.gameObject.activeSelf);
        Assert.Equal(0f, window.blackBgWidget.color.a);
    }

    [Fact]
    public void NoticeCountdownHidesTheNoticeWhenItEnds()
    {
        NotifySmallWindow notice = GlobalWindowManager.instance.notifySmallWindow;
        player.Frame();
        // The end time sits five seconds past the estimated server time, so after 1.1 s the
        // countdown still reads under ten seconds.
        long endTime = NetData.GetEstimateServerTime() + 5000;
        notice.Show(com.golf.proto.CCNoticeItem.CreateBuilder().SetContent("Maintenance")
            .SetEndTimeContent("Ends in [end_time]" + endTime + "[-]").SetEndTimeDoneType(1).Build());
        player.Command("wait 1.1");
        string ls = player.Command("ls");
        Assert.Contains("GlobalWindowManager/notifySmallWindow\n", ls);
        Assert.Contains("contentLabel: Maintenance", ls);
        Assert.Contains("endTimeLabel: Ends in 00:00:0", ls);
        // With done type 1 set, moving server time past the end lets the next countdown tick hide
        // the notice.
        NetData.SetServerTime(endTime + 100);
        player.Command("wait 1.1");
        Assert.False(notice.gameObject.activeSelf);
    }

    [Fact]
    public void PressingQRunsTheFirstCountTaskToItsFinish()
    {
        Attach<TaskManager>("taskManager");
        Attach<AsyncTaskWorker>("asyncTaskWorker");
        Attach<TestTaskExample>("testTaskExample");
        player.Frame();
        // Q starts the example's count task. Frames then run until the log shows it finished at
        // 100, capped by a ten-second wall-clock deadline so a stalled task fails the test instead
        // of hanging it.
        EngineLoop.PressKey(KeyCode.Q);
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!Log.Contains("OnFinish 100") && DateTime.Now < end) player.Frame();
        Assert.Contains("OnStart", Log);
        Assert.Contains("OnProgressChanged = ", Log);
        Assert.Contains("OnFinish 100", Log);
    }

    [Fact]
    public void DelayedCallbackFiresAfterItsDelayInSeconds()
    {
        // The manager is a plain object, so its Update is called by hand after each frame.
        DelayEventManager manager = new DelayEventManager();
        bool fired = false;
        manager.AddDelayEvent(() => fired = true, 1f);
        for (int i = 0; i < 25; i++)
        {
            player.Frame();
            manager.Update();
        }
        // Twenty-five frames fall short of the one-second delay, and six more cross it.
        Assert.False(fired);
        for (int i = 0; i < 6; i++)
        {
            player.Frame();
            manager.Update();
        }
        Assert.True(fired);
    }
}
