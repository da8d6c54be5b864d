using System;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

// Linking the account to an email or phone and restoring a linked profile, against the server
// stand-in started in-process on a free loopback port.
public class AccountTests : EngineTest
{
    const string Wm = "MainSceneWindowManager/";

    readonly GamePlayer player = new GamePlayer();
    readonly GameServer server = GameServer.FromOutputFolder();

    public AccountTests()
    {
        typeof(GameData).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        NetSM.checkRsState.state = _State.NONE;
        NetSM.dlFileState.state = _State.NONE;
        server.Start(0, 0);
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server.Port.ToString());
        NetMgr.SetToServer(false, 0);
        player.Start();
        Assert.True(RunUntil(() => Application.loadedLevelName == SceneNameUtil.main_scene, 300));
        player.Frame();
        // As in the prefabs, each input shows its text in the window's value label.
        Msw.inputEmailWindow.uiInput.label = Msw.inputEmailWindow.emailValueLabel;
        Msw.inputIdtyCodeWindow.uiInput.label = Msw.inputIdtyCodeWindow.idtyCodeValueLabel;
        Msw.inputPhoneNumberWindow.phoneCodeInput.label = Msw.inputPhoneNumberWindow.phoneCodeValueLabel;
    }

    public override void Dispose()
    {
        server.Stop();
        base.Dispose();
    }

    // Frames run ahead of the clock; the server answers in real time between them.
    bool RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += GamePlayer.FrameTime)
        {
            player.Frame();
            Thread.Sleep(1);
        }
        return done();
    }

    static MainSceneWindowManager Msw { get { return MainSceneWindowManager.instance; } }

    ServerAccount Me { get { return server.data.accounts[GameData.Instance().playerData.account.id]; } }

    static Account SavedAccount()
    {
        return RWData.Load<PlayerData>(PlayerData.prefsKey).account;
    }

    bool Shows(BaseWindow window)
    {
        return RunUntil(() => window.IsFinishAppearing(), 5);
    }

    // Types the address into the open email window and sends it; true once the code window shows.
    bool SendEmail(string address)
    {
        player.Command("type " + Wm + "inputEmailWindow/uiInput " + address);
        player.Command("click " + Wm + "inputEmailWindow/sendBtnGo");
        return Shows(Msw.inputIdtyCodeWindow);
    }

    void EnterCode(string code)
    {
        player.Command("type " + Wm + "inputIdtyCodeWindow/uiInput " + code);
        player.Command("click " + Wm + "inputIdtyCodeWindow/secureBtnGo");
    }

    [Fact]
    public void LinkAnEmailWithItsCode()
    {
        Msw.bindAccountMenuWindow.Show();
        Assert.True(Shows(Msw.bindAccountMenuWindow));
        player.Command("click " + Wm + "bindAccountMenuWindow/emailBtnGo");
        Assert.True(Shows(Msw.inputEmailWindow));
        Assert.True(SendEmail("me@example.com"));
        Assert.Contains("[GameServer] verification code for me@example.com: ", Log);

        EnterCode(server.data.codes["me@example.com"]);
        Assert.True(Shows(Msw.confirmWindow));
        Assert.Equal("me@example.com", Me.mailAddr);
        Assert.Equal("me@example.com", SavedAccount().mail_addr);
        Assert.Equal("Your profile is now linked to me@example.com", Msw.confirmWindow.contentLabel.text);
        Assert.Equal("Account secured", Msw.bindAccountMenuWindow.titleLabel.text);
        Assert.Empty(EngineLoop.Exceptions);
    }
}
