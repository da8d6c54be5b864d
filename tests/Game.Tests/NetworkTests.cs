/*
 * Covers the startup flow (connect, check, download, account creation and login) and the two
 * line-quality raters. Most tests start the player, run frames until the main scene loads or the
 * wanted log line appears, and then assert on the scene, the saved data or the server's accounts.
 * The base class captures Console output in Log, which is how these tests see which steps ran and
 * how often. The server is started on port 0, on a port from FreePort, or not at all, depending on
 * whether the test needs it missing at first.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The startup flow against the server stand-in, started in-process on a free loopback port.
public class NetworkTests : EngineTest
{
    /// <summary>
    /// Binding to port 0 makes the system choose a port. It is read and released at once, so
    /// nothing listens on it until a test starts a server there.
    /// </summary>
    static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static bool InMainScene()
    {
        return Application.loadedLevelName == SceneNameUtil.main_scene;
    }

    [Fact]
    public void FirstRunDownloadsCreatesTheAccountLogsInAndSavesIt()
    {
        StartServer(0);
        player.Start();
        Assert.True(RunUntil(InMainScene, 60));

        string id = GameData.Instance().playerData.account.id;
        Assert.True(server.data.accounts.ContainsKey(id));
        // The account id from the server is saved locally, so the next start can log in with it.
        Assert.Equal(id, RWData.Load<PlayerData>(PlayerData.prefsKey).account.id);
        Assert.Equal(id, UserInfo.baseData.Id);
        Assert.Equal(20, ConfigInfo.config.TcpThreadSleepTime);
        // The download step wrote the table files into the test's own data folder.
        Assert.True(File.Exists(Path.Combine(EngineLoop.DataPath, "Cfg/TnmtTypeCfg.csv")));
        Assert.Equal("Later", I18NUtil.GetValue("later_btn"));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void FirstStartShowsTheShippedTextsBeforeAnyDownload()
    {
        UseServerPort(FreePort());
        player.Start();
        // One second of frames with nothing listening on the port. The step label already shows
        // the shipped text before any download could happen.
        RunUntil(() => false, 1);
        Assert.Equal("Connecting to the server", LoadingSceneLogic.inst.stepLabel.text);
    }

    [Fact]
    public void SecondStartLogsInWithTheSavedAccount()
    {
        StartServer(0);
        SaveSeedAccount();
        // The account count before the start is kept, so the test can check that the login created
        // no new account.
        int accounts = server.data.accounts.Count;

        player.Start();
        Assert.True(RunUntil(InMainScene, 60));
        Assert.Equal(accounts, server.data.accounts.Count);
        // The name comes from the seeded account, so the login used the saved id.
        Assert.Equal("Ace", UserInfo.baseData.Name);
        Assert.DoesNotContain("enter create account", Log);
    }

    [Fact]
    public void OfferedUpgradeWaitsForLaterThenGoesOn()
    {
        StartServer(0);
        server.data.Set("latest_client_version", "1.1.0");
        player.Start();
        Assert.True(RunUntil(() => LoadingSceneWindowManager.instance.versionUpgradeTextWindow.IsInNormalDisplay(), 30));
        Assert.Equal("x50", LoadingSceneWindowManager.instance.versionUpgradeTextWindow.rewardNumLabel.text);
        // Three more seconds pass without leaving the loading scene; an offered upgrade holds the
        // flow until the player chooses.
        RunUntil(() => false, 3);
        Assert.Equal(SceneNameUtil.loading_scene, Application.loadedLevelName);

        player.Command("click LoadingSceneWindowManager/versionUpgradeTextWindow/laterUpgradeBtnGo");
        Assert.True(RunUntil(InMainScene, 60));
    }

    [Fact]
    public void ForcedUpgradeOffersNoLaterButton()
    {
        StartServer(0);
        server.data.Set("min_client_version", "1.1.0");
        player.Start();
        Assert.True(RunUntil(() => LoadingSceneWindowManager.instance.versionUpgradeTextWindow.IsFinishAppearing(), 30));
        string ls = player.Command("ls");
        Assert.Contains("forceUpgradeBtnGo/forceUpgradeLabel: ", ls);
        Assert.DoesNotContain("laterUpgrade", ls);
        // The click command returns this text instead of clicking when no active object is at the
        // path.
        Assert.Equal("no active object at LoadingSceneWindowManager/versionUpgradeTextWindow/laterUpgradeBtnGo",
            player.Command("click LoadingSceneWindowManager/versionUpgradeTextWindow/laterUpgradeBtnGo"));
    }

    // The ping-based line rating: a ping that never comes back rates the line worst.
    [Fact]
    public void APingThatNeverReturnsRatesTheLineWorst()
    {
        // The first ping starts with the manager; each check after it counts a pending one.
        NetQualityMgr line = new NetQualityMgr("no-such-host.invalid");
        // The reserved .invalid domain never resolves, so no ping comes back. Six checks with only
        // pending pings are enough to rate the line WORST.
        for (int i = 0; i < 6; i++) line.Check();
        Assert.Equal(NetQualityState.WORST, line.M_NetQualityState);
        Assert.Equal(DisConnectReason.BAD_NET, line.M_DisConnectReson);
    }

    [Fact]
    public void ConnectRetriesWhileTheServerIsDownAndGoesOnOnceItIsBack()
    {
        int port = FreePort();
        UseServerPort(port);
        player.Start();
        // Five seconds with nothing listening on the port give at least one logged retry while the
        // game stays in the loading scene.
        RunUntil(() => false, 5);
        Assert.Contains("connect try times=1", Log);
        Assert.Equal(SceneNameUtil.loading_scene, Application.loadedLevelName);

        // The server starts on the same port, and a later retry connects without a restart.
        StartServer(port);
        Assert.True(RunUntil(InMainScene, 60));
    }

    [Fact]
    public void UnansweredCheckRequestTimesOutAndGoesBackToConnect()
    {
        // A server that takes the connection and never answers.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        UseServerPort(((IPEndPoint)silent.LocalEndpoint).Port);
        player.Start();
        // Up to 35 seconds, just over the 30-second check limit named below, so the time-out has a
        // chance to be logged.
        RunUntil(() => Log.Contains("checkrs time out"), 35);
        silent.Stop();
        Assert.Contains("enter check rs", Log);
        // No reply means no retry: the check waits for its 30 s limit, then connects again.
        Assert.DoesNotContain("checkrs try times=0", Log);
        Assert.Contains("checkrs time out", Log);
        // Splitting on the phrase and subtracting one counts its occurrences. Two means the first
        // connect plus exactly one more after the time-out.
        Assert.Equal(2, Log.Split(new[] { "enter connect" }, StringSplitOptions.None).Length - 1);
    }

    [Fact]
    public void HeartbeatRatesTheNetQuality()
    {
        StartServer(0);
        player.Start();
        Assert.True(RunUntil(InMainScene, 60));
        NetQualityMgrByHeartbeat quality = NetMgr.Instance().netQualityMgrByHeartbeat;
        // Right after login the heartbeat rater has too few answers to rate the line higher.
        Assert.Equal(NetQualityState.BAD, quality.M_NetQualityState);

        Assert.True(RunUntil(() => quality.M_NetQualityState == NetQualityState.BEST, 10));
        server.Stop();
        // The field is cleared so that Dispose does not stop the server a second time.
        server = null;
        // With the server gone, heartbeats go unanswered until the rating reaches WORST.
        Assert.True(RunUntil(() => quality.M_NetQualityState == NetQualityState.WORST, 30));
        Assert.Equal(DisConnectReason.SERVER_UNREACHABLE, quality.M_DisConnectReson);
    }
}
