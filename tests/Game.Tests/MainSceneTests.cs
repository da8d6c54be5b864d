/*
 * Checks the main scene as a new account reaches it: the constructor starts the in-process server,
 * so player.Start creates an account, logs in and opens the main window. The test then drives the
 * shop, the tournament preview and the profile through click, call and back commands, waiting
 * after each for its window's display state.
 */
using UnityEngine;
using Xunit;

// The main scene as the player opens it with a new account, against the server stand-in.
public class MainSceneTests : EngineTest
{
    public MainSceneTests()
    {
        StartServer(0);
    }

    [Fact]
    public void MainWindowAsksForItsStatusAndOpensTheShopTheTournamentPreviewAndTheProfile()
    {
        player.Start();
        // The entry buttons depend on the versus-mode and tournament statuses, so the test waits
        // for both replies as well as the main window.
        Assert.True(RunUntil(() => MainSceneWindowManager.instance != null && MainSceneWindowManager.instance.gameMainWindow.IsFinishAppearing()
            && VsModeInfo.HasReceiveVsModeStatus() && TournamentInfo.GetTournamentStatus() != null, 300));
        MainSceneWindowManager windows = MainSceneWindowManager.instance;
        Assert.False(windows.gameMainWindow.waitingVsModeStatusGo.activeSelf);
        Assert.True(windows.gameMainWindow.tnmtEntryGo.activeSelf);

        // The call command invokes the named method on the window's component.
        player.Command("call MainSceneWindowManager/shopWindow ShowToCoin");
        Assert.True(RunUntil(windows.shopWindow.IsFinishAppearing, 300));
        // The coin amount is formatted with a thousands separator, and the listing line must end
        // right after it.
        Assert.Contains("goldItemPrefab(Clone)/coinNumLabel: X1,000\n", player.Command("ls"));
        player.Command("back");
        Assert.True(RunUntil(() => !windows.shopWindow.gameObject.activeSelf, 300));

        player.Command("click MainSceneWindowManager/gameMainWindow/tnmtEntryGo");
        Assert.True(RunUntil(windows.tnmtPreviewWindow.IsFinishAppearing, 300));
        player.Command("back");
        Assert.True(RunUntil(windows.gameMainWindow.IsFinishAppearing, 300));

        player.Command("click MainSceneWindowManager/gameMainWindow/userInfoBtnGo");
        Assert.True(RunUntil(windows.userInfoWindow.IsInNormalDisplay, 300));
        Assert.Contains("honorCupScrollView/honorCupPfb(Clone)/rankLabel", player.Command("ls"));
        Assert.Empty(EngineLoop.Exceptions);
    }
}
