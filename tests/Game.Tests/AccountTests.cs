/*
 * Each test drives the client through player commands ("type", "click", "ls") aimed at object
 * paths under MainSceneWindowManager, and steps frames with RunUntil until the expected window has
 * finished appearing. It then checks three places: the window labels, the server's records in
 * server.data, and the PlayerData saved under PlayerData.prefsKey. The constructor brings the
 * client to the loaded main scene before each test body runs. Small helpers chain into the flows:
 * SendEmail leads into EnterCode, and RefusedWith reads and dismisses a refusal dialog.
 * Verification codes are taken from server.data.codes, keyed by address or full number, rather
 * than written into the tests.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// Linking the account to an email or phone and restoring a linked profile, against the server
// stand-in started in-process on a free loopback port.
public class AccountTests : EngineTest
{
    /// <summary>
    /// Prefix of every command target, since the windows are addressed as children of the
    /// MainSceneWindowManager object, e.g. Wm + "confirmWindow/okBtnGo".
    /// </summary>
    const string Wm = "MainSceneWindowManager/";

    /// <summary>
    /// xUnit builds a new instance for each test, so this start-up runs once per test. The limit of
    /// 300 covers everything up to the main scene, and one more frame runs before any test touches
    /// the windows.
    /// </summary>
    public AccountTests()
    {
        StartServer(0);
        player.Start();
        Assert.True(RunUntil(() => Application.loadedLevelName == SceneNameUtil.main_scene, 300));
        player.Frame();
    }

    static MainSceneWindowManager Msw { get { return MainSceneWindowManager.instance; } }

    /// <summary>
    /// The server's own record of the account the client holds now, looked up by the client's
    /// account id, so asserts on it see what the server stored rather than what the client shows.
    /// </summary>
    ServerAccount Me { get { return server.data.accounts[GameData.Instance().playerData.account.id]; } }

    /// <summary>
    /// Reads the profile back from saved storage, so an assert here proves the change was
    /// persisted, not only held in memory.
    /// </summary>
    static Account SavedAccount()
    {
        return RWData.Load<PlayerData>(PlayerData.prefsKey).account;
    }

    /// <summary>
    /// Returns false instead of failing when the window has not finished appearing within the limit
    /// of 5, so callers wrap it in Assert.True.
    /// </summary>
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

    /// <summary>
    /// Types the code and presses the secure button without waiting; the caller waits for whichever
    /// window the server's answer opens.
    /// </summary>
    void EnterCode(string code)
    {
        player.Command("type " + Wm + "inputIdtyCodeWindow/uiInput " + code);
        player.Command("click " + Wm + "inputIdtyCodeWindow/secureBtnGo");
    }

    // Clicks a window's button, which is refused with a dialog; the dialog's text, once dismissed.
    string RefusedWith(string button)
    {
        player.Command("click " + Wm + button);
        Assert.True(Shows(Msw.confirmWindow));
        string content = Msw.confirmWindow.contentLabel.text;
        player.Command("click " + Wm + "confirmWindow/okBtnGo");
        // The RunUntil result is ignored; this only lets the dialog close before the caller's next
        // click.
        RunUntil(() => !Msw.confirmWindow.gameObject.activeSelf, 2);
        return content;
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

        // The code is read from the server's data, keyed by the address.
        EnterCode(server.data.codes["me@example.com"]);
        Assert.True(Shows(Msw.confirmWindow));
        // Checked on both sides: the server record and the saved client profile.
        Assert.Equal("me@example.com", Me.mailAddr);
        Assert.Equal("me@example.com", SavedAccount().mail_addr);
        Assert.Equal("Your profile is now linked to me@example.com", Msw.confirmWindow.contentLabel.text);
        Assert.Equal("Account secured", Msw.bindAccountMenuWindow.titleLabel.text);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void AMalformedAddressIsRefusedHereAndAWrongCodeByTheServer()
    {
        Msw.inputEmailWindow.Show(true);
        Assert.True(Shows(Msw.inputEmailWindow));
        // The address has no '@', so the client refuses it before any request is made.
        player.Command("type " + Wm + "inputEmailWindow/uiInput me.example.com");
        Assert.Equal("Please enter a valid email address", RefusedWith("inputEmailWindow/sendBtnGo"));
        // The server's code log line is absent, confirming nothing was sent.
        Assert.DoesNotContain("verification code for", Log);

        Assert.True(SendEmail("me@example.com"));
        // Picks a code that cannot be the issued one: if the server issued 999999 the test enters
        // 999998, otherwise 999999, so the server always rejects it.
        EnterCode(server.data.codes["me@example.com"] == "999999" ? "999998" : "999999");
        Assert.True(Shows(Msw.confirmWindow));
        Assert.Equal("Link failed", Msw.confirmWindow.titleLabel.text);
        Assert.Equal("Wrong or expired verification code", Msw.confirmWindow.contentLabel.text);
        // A failed link leaves the address at "nil" both on the server and in the saved profile.
        Assert.Equal("nil", Me.mailAddr);
        Assert.Equal("nil", SavedAccount().mail_addr);
        player.Command("click " + Wm + "confirmWindow/okBtnGo");
        RunUntil(() => !Msw.confirmWindow.gameObject.activeSelf, 2);

        // A request the server never answers ends as a time-out.
        server.Stop();
        Msw.inputEmailWindow.Show(true);
        Assert.True(Shows(Msw.inputEmailWindow));
        player.Command("type " + Wm + "inputEmailWindow/uiInput me@example.com");
        player.Command("click " + Wm + "inputEmailWindow/sendBtnGo");
        // While the request is out the send button takes no touch.
        Assert.Equal("no touch reaches " + Wm + "inputEmailWindow/sendBtnGo: its collider is disabled", player.Command("click " + Wm + "inputEmailWindow/sendBtnGo"));
        // The limit of 15 has to outlast the client's own time-out, after which the dialog appears
        // and the email window is closed.
        Assert.True(RunUntil(() => Msw.confirmWindow.IsFinishAppearing(), 15));
        Assert.Equal("The server did not answer in time", Msw.confirmWindow.contentLabel.text);
        Assert.False(Msw.inputEmailWindow.gameObject.activeSelf);
    }

    [Fact]
    public void LinkAPhoneNumberWithItsCountryCode()
    {
        Msw.bindAccountMenuWindow.Show();
        Assert.True(Shows(Msw.bindAccountMenuWindow));
        player.Command("click " + Wm + "bindAccountMenuWindow/phoneBtnGo");
        Assert.True(Shows(Msw.inputPhoneNumberWindow));
        string window = Wm + "inputPhoneNumberWindow/";
        // The new account's country first, then a row per country.
        Assert.Equal("China (CN)", Msw.inputPhoneNumberWindow.regionCodeValueLabel.text);
        // Before popBtnGo is clicked no country rows appear in the ls listing; opening the list
        // creates them.
        Assert.DoesNotContain("row2", player.Command("ls"));
        player.Command("click " + window + "popBtnGo");
        string ls = player.Command("ls");
        Assert.Contains("row2/desLabel: United Kingdom", ls);
        Assert.Contains("row4/desLabel: China (CN)", ls);
        // An empty command reply means the click reached its target, in contrast to the refusal
        // text the send button gives while its collider is off.
        Assert.Equal("", player.Command("click " + window + "popContentGo/itemContainer/row2"));
        Assert.Equal("United Kingdom", Msw.inputPhoneNumberWindow.regionCodeValueLabel.text);

        player.Command("type " + window + "phoneCodeInput 7700");
        // Four digits is below the 7-digit minimum, so the client refuses before sending.
        Assert.Equal("A phone number has 7 to 15 digits", RefusedWith("inputPhoneNumberWindow/sendBtnGo"));

        player.Command("type " + window + "phoneCodeInput 7700900123");
        player.Command("click " + window + "sendBtnGo");
        Assert.True(Shows(Msw.inputIdtyCodeWindow));
        // The receiver is the chosen country's dialling code followed by the typed digits, and the
        // server keys the code by this full number.
        Assert.Equal("+447700900123", Msw.inputIdtyCodeWindow.receiverValueLabel.text);
        EnterCode(server.data.codes["+447700900123"]);
        Assert.True(Shows(Msw.confirmWindow));
        Assert.Equal("+447700900123", Me.phoneNo);
        Assert.Equal("+447700900123", SavedAccount().phone_no);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void AnEmptyPhoneNumberOrCodeIsRefusedHereNotItsPlaceholderSent()
    {
        Msw.inputPhoneNumberWindow.Show(true);
        Assert.True(Shows(Msw.inputPhoneNumberWindow));
        // Nothing typed yet: the empty number is refused like a short one, and no code is
        // requested.
        Assert.Equal("A phone number has 7 to 15 digits", RefusedWith("inputPhoneNumberWindow/sendBtnGo"));
        Assert.DoesNotContain("verification code for", Log);

        player.Command("type " + Wm + "inputPhoneNumberWindow/phoneCodeInput 5550001");
        player.Command("click " + Wm + "inputPhoneNumberWindow/sendBtnGo");
        Assert.True(Shows(Msw.inputIdtyCodeWindow));
        // Secure is pressed with no code typed, so the client shows a "Verification code" notice
        // and keeps the code window open instead of sending.
        player.Command("click " + Wm + "inputIdtyCodeWindow/secureBtnGo");
        Assert.True(Shows(Msw.confirmWindow));
        Assert.Equal("Verification code", Msw.confirmWindow.titleLabel.text);
        Assert.True(Msw.inputIdtyCodeWindow.gameObject.activeSelf);
    }

    /// <summary>
    /// Waits for the loading scene first, because the main scene is already loaded when this is
    /// called and checking only for it would succeed at once without a reload.
    /// </summary>
    bool InMainSceneAgain()
    {
        return RunUntil(() => Application.loadedLevelName == SceneNameUtil.loading_scene, 5)
            && RunUntil(() => Application.loadedLevelName == SceneNameUtil.main_scene, 300);
    }

    [Fact]
    public void AnEmailLinkedToAnotherProfileOpensAccountUsedWhichLeadsToItsRecovery()
    {
        // Seed account 900001 gets the address before the client asks for it, so the request hits
        // an address already linked to another profile.
        server.data.accounts["900001"].mailAddr = "ace@example.com";
        Msw.bindAccountMenuWindow.Show();
        Assert.True(Shows(Msw.bindAccountMenuWindow));
        Msw.inputEmailWindow.Show(true);
        Assert.True(Shows(Msw.inputEmailWindow));
        player.Command("type " + Wm + "inputEmailWindow/uiInput ace@example.com");
        player.Command("click " + Wm + "inputEmailWindow/sendBtnGo");
        // Instead of the code window, the account-used window shows the other profile, whose name
        // "Ace" and 120 cups come from the seed account.
        Assert.True(Shows(Msw.accountUsedWindow));
        Assert.Equal("Ace", Msw.accountUsedWindow.playerNameLabel.text);
        Assert.Equal("120", Msw.accountUsedWindow.cupLabel.text);
        // No code was issued for the taken address.
        Assert.False(server.data.codes.ContainsKey("ace@example.com"));

        player.Command("click " + Wm + "accountUsedWindow/loadBtnGo");
        // Loading from the account-used window swaps the bind menu for the recover menu.
        Assert.True(Shows(Msw.recoverAccountMenuWindow));
        Assert.False(Msw.bindAccountMenuWindow.gameObject.activeSelf);
        player.Command("click " + Wm + "recoverAccountMenuWindow/emailBtnGo");
        Assert.True(Shows(Msw.inputEmailWindow));
        // The same email and code windows are reused for restoring, with restore titles.
        Assert.Equal("Restore by email", Msw.inputEmailWindow.titleLabel.text);
        Assert.True(SendEmail("ace@example.com"));
        Assert.Equal("Restore profile", Msw.inputIdtyCodeWindow.titleLabel.text);
        Assert.Empty(EngineLoop.Exceptions);
    }

    // From the recover menu, the phone number's code goes to the code window; false if it does not show.
    bool SendPhoneToRecover(string number)
    {
        player.Command("click " + Wm + "recoverAccountMenuWindow/phoneBtnGo");
        Assert.True(Shows(Msw.inputPhoneNumberWindow));
        player.Command("type " + Wm + "inputPhoneNumberWindow/phoneCodeInput " + number);
        player.Command("click " + Wm + "inputPhoneNumberWindow/sendBtnGo");
        return Shows(Msw.inputIdtyCodeWindow);
    }

    [Fact]
    public void RecoverAProfileByPhoneCodeSavesItAndReloadsIntoIt()
    {
        // The new account's country (CN) gives the number its dialling code.
        server.data.accounts["900001"].phoneNo = "+865550001";
        // Kept to check later that restoring another profile leaves the guest account saved.
        string guestId = GameData.Instance().playerData.guestAccount.id;
        // The guest's mail and replays (none) are cached first.
        Msw.mailListWindow.Show();
        Msw.replayInfoWindow.Show();
        Assert.True(RunUntil(() => MailInfo.HasReceiveMailInfo() && GolfReplayInfo.HaveContestRecordData(), 10));
        Msw.recoverAccountMenuWindow.Show();
        Assert.True(Shows(Msw.recoverAccountMenuWindow));
        Assert.True(SendPhoneToRecover("5550001"));
        // A wrong code is entered first, and the recovery flow reports it under its own "Restore
        // failed" title.
        EnterCode("0");
        Assert.True(Shows(Msw.confirmWindow));
        Assert.Equal("Restore failed", Msw.confirmWindow.titleLabel.text);
        Assert.Equal("Wrong or expired verification code", Msw.confirmWindow.contentLabel.text);
        player.Command("click " + Wm + "confirmWindow/okBtnGo");
        RunUntil(() => !Msw.confirmWindow.gameObject.activeSelf, 2);

        Assert.True(SendPhoneToRecover("5550001"));
        // The code is keyed by the full number, +86 followed by the typed digits.
        EnterCode(server.data.codes["+865550001"]);
        Assert.True(Shows(Msw.recoverAccountWindow));
        Assert.Equal("Ace", Msw.recoverAccountWindow.playerNameLabel.text);
        player.Command("click " + Wm + "recoverAccountWindow/loadBtnGo");
        // Checked straight after the click, before waiting for the reload.
        Assert.Equal("900001", SavedAccount().id);
        Assert.True(InMainSceneAgain());
        Assert.Equal("Ace", UserInfo.baseData.Name);
        Assert.Equal("+865550001", GameData.Instance().playerData.account.phone_no);
        // The guest account id saved before restoring is still saved alongside the restored
        // account.
        Assert.Equal(guestId, RWData.Load<PlayerData>(PlayerData.prefsKey).guestAccount.id);
        // The restored profile's own mail and replays.
        Msw.mailListWindow.Show();
        Msw.replayInfoWindow.Show();
        // The three mails and two recent matches must come from the restored profile's server
        // data; the guest's lists were cached at the start, so stale caches would show up here.
        Assert.True(RunUntil(() => MailInfo.GetMailCount() == 3 && Msw.replayInfoWindow.recentMatchContainerGo.transform.childCount == 2, 10));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void StartOverAsANewGuestFromTheRecoverMenu()
    {
        Msw.recoverAccountMenuWindow.Show();
        Assert.True(Shows(Msw.recoverAccountMenuWindow));
        player.Command("click " + Wm + "recoverAccountMenuWindow/guestBtnGo");
        // While the account links nothing, the guest button only shows an "Already a guest"
        // notice.
        Assert.True(Shows(Msw.confirmWindow));
        Assert.Equal("Already a guest", Msw.confirmWindow.titleLabel.text);
        player.Command("click " + Wm + "confirmWindow/okBtnGo");
        RunUntil(() => !Msw.confirmWindow.gameObject.activeSelf, 2);

        // The id of the current account, which the email is linked to next.
        string linkedId = GameData.Instance().playerData.account.id;
        Msw.inputEmailWindow.Show(true);
        Assert.True(Shows(Msw.inputEmailWindow));
        Assert.True(SendEmail("me@example.com"));
        EnterCode(server.data.codes["me@example.com"]);
        Assert.True(Shows(Msw.confirmWindow));
        player.Command("click " + Wm + "confirmWindow/okBtnGo");

        // With the account now linked, the guest button asks for confirmation before starting
        // over.
        player.Command("click " + Wm + "recoverAccountMenuWindow/guestBtnGo");
        Assert.True(Shows(Msw.yesNoConfirmWindow));
        player.Command("click " + Wm + "yesNoConfirmWindow/okBtnGo");
        Assert.True(InMainSceneAgain());
        string guestId = GameData.Instance().playerData.account.id;
        // Starting over gives a new account id with no third-party link, saved and loaded into
        // UserInfo.
        Assert.NotEqual(linkedId, guestId);
        Assert.True(GameData.Instance().playerData.account.IsNotBindAnyThirdAct());
        Assert.Equal(guestId, SavedAccount().id);
        Assert.Equal(guestId, UserInfo.baseData.Id);
        Assert.Empty(EngineLoop.Exceptions);
    }
}
