using System;
using UnityEngine;
using Xunit;

// The main scene as the player opens it with a new account, against the server stand-in.
public class MainSceneTests : EngineTest
{
    readonly GamePlayer player = new GamePlayer();
    readonly GameServer server;

    public MainSceneTests()
    {
        server = StartServer(0);
    }

    public override void Dispose()
    {
        server.Stop();
        base.Dispose();
    }

    bool RunUntil(Func<bool> done)
    {
        return RunUntil(player, done, 300);
    }

    [Fact]
    public void MainWindowAsksForItsStatusAndOpensTheShopTheTournamentPreviewAndTheProfile()
    {
        player.Start();
        Assert.True(RunUntil(() => MainSceneWindowManager.instance != null && MainSceneWindowManager.instance.gameMainWindow.IsFinishAppearing()
            && VsModeInfo.HasReceiveVsModeStatus() && TournamentInfo.GetTournamentStatus() != null));
        MainSceneWindowManager windows = MainSceneWindowManager.instance;
        Assert.False(windows.gameMainWindow.waitingVsModeStatusGo.activeSelf);
        Assert.True(windows.gameMainWindow.tnmtEntryGo.activeSelf);

        player.Command("call MainSceneWindowManager/shopWindow ShowToCoin");
        Assert.True(RunUntil(windows.shopWindow.IsFinishAppearing));
        Assert.Contains("goldItemPrefab(Clone)/coinNumLabel: X1,000\n", player.Command("ls"));
        player.Command("back");
        Assert.True(RunUntil(() => !windows.shopWindow.gameObject.activeSelf));

        player.Command("click MainSceneWindowManager/gameMainWindow/tnmtEntryGo");
        Assert.True(RunUntil(windows.tnmtPreviewWindow.IsFinishAppearing));
        player.Command("back");
        Assert.True(RunUntil(windows.gameMainWindow.IsFinishAppearing));

        player.Command("click MainSceneWindowManager/gameMainWindow/userInfoBtnGo");
        Assert.True(RunUntil(windows.userInfoWindow.IsInNormalDisplay));
        Assert.Contains("honorCupScrollView/honorCupPfb(Clone)/rankLabel", player.Command("ls"));
        Assert.Empty(EngineLoop.Exceptions);
    }
}
