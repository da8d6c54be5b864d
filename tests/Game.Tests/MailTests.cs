/*
 * Tests mail, notices, item history, contact requests and settings sync by running the game frame
 * by frame against the in-process server and reading both sides afterwards. Six of the seven tests
 * call StartServer(0) and then LogIn; the contact time-out test points the game at a silent
 * listener instead. Client state is read through the static info classes (MailInfo,
 * ItemsRecordInfo, SettingInfo), and server state through Ace, the server's record of account
 * 900001. Comparing the two checks that each action changed the client at once and reached the
 * server. The base class gives each test a fresh engine, fresh statics and its own data folder, so
 * no state is carried between tests.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// Mail, server notices, item history, contact and setting flags, logged in as the seeded account
// on the server stand-in (in-process, free loopback port).
public class MailTests : EngineTest
{
    /// <summary>
    /// The account must be saved before any login so the game signs in as 900001 and does not
    /// create an account; Ace and every server-side assertion depend on that id.
    /// </summary>
    public MailTests()
    {
        SaveSeedAccount();
    }

    /// <summary>
    /// Call only after StartServer. The 300-second limit is simulated game time, which runs ahead
    /// of the real clock; the half-second wait afterwards lets the windows that open with the scene
    /// finish appearing before a test clicks anything.
    /// </summary>
    void LogIn()
    {
        player.Start();
        Assert.True(RunUntil(() => Application.loadedLevelName == SceneNameUtil.main_scene, 300));
        player.Command("wait 0.5");
    }

    /// <summary>
    /// Reads the server's live dictionary on each access, so it always reflects the latest request.
    /// It throws if the server is null or holds no 900001 account.
    /// </summary>
    ServerAccount Ace { get { return server.data.accounts["900001"]; } }

    /// <summary>
    /// Looked up on each use because the manager only exists once the main scene has loaded, and
    /// each test loads a new one.
    /// </summary>
    static MainSceneWindowManager MSWM { get { return MainSceneWindowManager.instance; } }

    [Fact]
    public void MailListAsksForMailAndDeleteAllRemovesReadAndClaimedMailHereAndOnTheServer()
    {
        StartServer(0);
        LogIn();
        MSWM.mailListWindow.Show();
        // Showing the window sends the mail request. The seeded account holds three mails, so
        // waiting for a count of 3 is waiting for the reply.
        Assert.True(RunUntil(() => MailInfo.GetMailCount() == 3, 10));
        player.Command("wait 0.5");
        string ls = player.Command("ls");
        // Newest (highest id) first, one row per mail, the other pooled rows hidden.
        int welcome = ls.IndexOf("titleLabel: Welcome gift");
        int courses = ls.IndexOf("titleLabel: New courses");
        int launch = ls.IndexOf("titleLabel: Launch bonus");
        // IndexOf gives -1 for a missing title, so requiring welcome >= 0 and welcome < courses <
        // launch means all three titles appear, in that order. The full listing is the failure
        // message.
        Assert.True(welcome >= 0 && welcome < courses && courses < launch, ls);

        // Delete-all only opens a confirmation; the deletion happens when the confirm window's OK
        // is clicked.
        player.Command("click MainSceneWindowManager/mailListWindow/delAllBtnGo");
        player.Command("wait 0.5");
        player.Command("click MainSceneWindowManager/yesNoConfirmWindow/okBtnGo");
        // The client drops the deletable mails at once, without waiting for the server. Only mail
        // 3 stays; the next test shows that the first mail, Welcome gift, is not deletable before
        // its attachment is claimed.
        Assert.Equal(1, MailInfo.GetMailCount());
        Assert.Equal(3, MailInfo.GetExMailItem(0).Item.MailId);
        // The server removes its copies when the delete request arrives, so this waits for the
        // server's list to match the client's.
        Assert.True(RunUntil(() => Ace.mails.Count == 1, 10));
        Assert.Equal(3, Ace.mails[0].MailId);
        // No exception may have been recorded by the engine loop during the frames; such errors
        // would not fail any assertion above.
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void ClaimingAnAttachmentAddsItToTheAccountAndMarksTheMailClaimed()
    {
        StartServer(0);
        LogIn();
        MSWM.mailListWindow.Show();
        Assert.True(RunUntil(() => MailInfo.GetMailCount() == 3, 10));
        player.Command("wait 0.5");
        ExMailItemLocal welcome = MailInfo.GetExMailItem(0);
        // A mail with an unclaimed attachment cannot be deleted; the same mail becomes deletable
        // once claimed.
        Assert.False(MailInfo.IsMailDelAble(welcome));

        // The first row is the newest mail; opening it reads it.
        GameObject row = MSWM.mailListWindow.itemContainer.transform.GetChild(0).gameObject;
        // The row is a pooled clone under the container, so the click is sent straight to its
        // object rather than through a path.
        UICamera.Notify(row, "OnClick", null);
        player.Command("wait 0.5");
        // Opening a mail marks it READ on the client at once; no server round trip is awaited
        // here.
        Assert.Equal((int)MailItemState.READ, welcome.Item.State);
        Assert.Contains("contentLabel: Thank you for playing! Here are 100 coins.", player.Command("ls"));

        player.Command("click MainSceneWindowManager/mailContentWindow/receiveBtnGo");
        // The state changes to RECVED only when the server's reply arrives, hence the RunUntil.
        Assert.True(RunUntil(() => welcome.Item.State == (int)MailItemState.RECVED, 10));
        // 5100 is the account's 5000 starting coins plus the 100 in the mail, checked on both the
        // client and the server.
        Assert.Equal(5100, UserInfo.baseData.Coin);
        Assert.Equal(5100, Ace.coin);
        Assert.Equal((int)MailItemState.RECVED, Ace.mails[0].State);
        // Item history is not pushed after a claim; it is requested explicitly here, and the reply
        // is awaited by its record count.
        NetMgr.Instance().SendMsgHandle.GetItemChangeDetailRequest();
        Assert.True(RunUntil(() => ItemsRecordInfo.GetItemDetailList().Count == 4, 10));
        // Record 0 is the newest, which is the mail claim just made, with 100 of its first gained
        // item.
        Assert.Equal(ServerAccount.behavior_mail, ItemsRecordInfo.GetItemDetailList()[0].Behavior);
        Assert.Equal(100, ItemsRecordInfo.GetItemDetailList()[0].GetGetItems(0).Num);
        Assert.False(MSWM.mailContentWindow.receiveBtnGo.activeSelf);
        Assert.True(MailInfo.IsMailDelAble(welcome));
        Assert.False(MailInfo.HasMailRewardToReceive());
        // The waiting window shown during the claim request must also have closed once the reply
        // was handled; the 1.5 s wait gives it time to disappear.
        player.Command("wait 1.5");
        Assert.False(MSWM.waitingServerRespWindow.gameObject.activeSelf);
    }

    [Fact]
    public void PushedNoticesShowByTypeWithLocalTimesAndEndAsTheirDoneTypeSays()
    {
        StartServer(0);
        // The server's clock is two hours ahead of the device's: the countdowns run on the server's.
        server.data.Set("clock_offset_seconds", "7200");
        // Each notice is one pipe-separated line. Going by the assertions below, the Update notice
        // goes to the top window and quits at its end, the Maintenance notice goes to the small
        // window and hides, and the third line never appears.
        server.data.notices.Add("0|1|2|5|Update|Please update by [time]{end}[-]|Closing in [end_time]{end}[-]");
        server.data.notices.Add("1|0|1|5|Maintenance|Maintenance at [time]{end}[-]|Starts in [end_time]{end}[-]");
        server.data.notices.Add("2|0|1|5|Bottom|Not shown|");
        LogIn();
        NotifyWindow top = GlobalWindowManager.instance.notifyWindow;
        NotifySmallWindow small = GlobalWindowManager.instance.notifySmallWindow;
        Assert.True(top.gameObject.activeSelf);
        Assert.True(small.gameObject.activeSelf);
        // The [time] placeholder is replaced with a local time before it is shown.
        Assert.StartsWith("Maintenance at ", small.contentLabel.text);
        Assert.DoesNotContain("[time]", small.contentLabel.text);
        // The countdown begins with 00:00:0, so fewer than ten seconds are left on it.
        Assert.StartsWith("Starts in 00:00:0", small.endTimeLabel.text);

        // Past the end: the icon notice (done type 1) hides, the top one (2) quits the game.
        NetData.SetServerTime(NetData.GetEstimateServerTime() + 6000);
        player.Command("wait 1.5");
        Assert.False(small.gameObject.activeSelf);
        // The quit is recorded by the engine rather than ending the run, so the test can go on to
        // assert.
        Assert.True(EngineLoop.QuitRequested);
        Assert.DoesNotContain("Not shown", player.Command("ls"));
    }

    [Fact]
    public void ItemHistoryListsTheServerRecordsNewestFirstAndRecyclesRowsWhileScrolling()
    {
        StartServer(0);
        LogIn();
        // The window's prefab: a 100 high clipped panel with the rows under its scroll view.
        PlayerItemsRecordWindow window = MSWM.playerItemRecordWindow;
        // These values fix the record heights and gaps that the offsets in the comment further
        // down rely on. Changing any of them moves the rows, and the scroll assertions then fail.
        window.windowItemTitleHeight = 40;
        window.topAndBottomSpan = 5;
        window.windowItemLineHeight = 2;
        window.itemNameAndNumHeight = 30;
        window.itemSpan = 10;
        window.scrollView.movement = UIScrollView.Movement.Vertical;
        window.scrollView.panel.clipping = UIDrawCall.Clipping.SoftClip;
        // A clip region centred at y -50 and 100 high shows y 0 to -100 at the start. Only the
        // first record, 0 to -110, overlaps that band.
        window.scrollView.panel.baseClipRegion = new Vector4(0, -50, 400, 100);
        // Both the row container and AllItemRect go under the scroll view, so moving the scroll
        // view moves the rows past the clip region.
        window.itemContainer.transform.parent = window.scrollView.transform;
        window.transform.Find("AllItemRect").parent = window.scrollView.transform;

        window.Show();
        Assert.True(RunUntil(() => ActiveRows(window).Count > 0, 10));
        // Newest first as the server wrote them; only the first (110 high) is in the panel.
        IList<com.golf.proto.CCItemDetail> list = ItemsRecordInfo.GetItemDetailList();
        Assert.Equal(new[] { 12, 11, 10 }, new[] { list[0].Behavior, list[1].Behavior, list[2].Behavior });
        List<PlayerItemRecordWindowItemSc> rows = ActiveRows(window);
        // The other records lie below the clip region, so their pooled rows stay hidden.
        Assert.Single(rows);
        Assert.Equal("Match reward", rows[0].behaviorLabel.text);
        string ls = player.Command("ls");
        Assert.Contains("itemNameLabel: Coins", ls);
        Assert.Contains("itemNumLabel: X50", ls);
        Assert.Contains("itemNameLabel: Cups", ls);
        GameObject firstRow = rows[0].gameObject;

        // Scrolled to show y -330..-230 of the list (records at 0..-110, -120..-242, -252..-332):
        // the first record leaves and its row object shows the second one.
        window.scrollView.MoveRelative(new Vector3(0, 230 - window.scrollView.transform.localPosition.y, 0));
        // One frame is needed for the window to notice the new scroll position and reassign its
        // rows.
        player.Frame();
        rows = ActiveRows(window);
        Assert.Equal(2, rows.Count);
        Assert.Equal("Buy coins", rows[0].behaviorLabel.text);
        // The row object that showed the first record is reused for the second, not a new clone.
        Assert.Same(firstRow, rows[0].gameObject);
        Assert.Equal("Open box", rows[1].behaviorLabel.text);
        Assert.Empty(EngineLoop.Exceptions);
    }

    /// <summary>
    /// Returns the active rows sorted by descending local y, so index 0 is the topmost row on
    /// screen. Inactive pooled children are skipped.
    /// </summary>
    static List<PlayerItemRecordWindowItemSc> ActiveRows(PlayerItemsRecordWindow window)
    {
        List<PlayerItemRecordWindowItemSc> rows = new List<PlayerItemRecordWindowItemSc>();
        foreach (Transform t in window.itemContainer.transform)
        {
            if (t.gameObject.activeSelf) rows.Add(t.GetComponent<PlayerItemRecordWindowItemSc>());
        }
        rows.Sort((a, b) => b.transform.localPosition.y.CompareTo(a.transform.localPosition.y));
        return rows;
    }

    [Fact]
    public void ContactRequestShowsTheReplyAndClosesTheContactWindow()
    {
        StartServer(0);
        LogIn();
        MSWM.contactUsWindow.Show();
        player.Command("wait 0.5");
        player.Command("type MainSceneWindowManager/contactUsWindow/contentInput The ball flies too far");
        player.Command("click MainSceneWindowManager/contactUsWindow/sendBtnGo");
        // The confirm window only appears after the server's reply, so its appearing shows that
        // the round trip finished.
        Assert.True(RunUntil(() => MSWM.confirmWindowEx.IsFinishAppearing(), 10));
        Assert.Contains("contentLabel: Your message was sent. Thank you!", player.Command("ls"));
        // The server writes the message with the sender's account id to the console, and the base
        // class captures it in Log.
        Assert.Contains("support message from 900001: The ball flies too far", Log);
        // A successful send records the time of the last contact request in the settings data.
        Assert.True(GameData.Instance().settingData.lastContactUsTime > 0);

        // Confirming the reply closes the contact window as well as the dialog.
        player.Command("click MainSceneWindowManager/confirmWindowEx/okBtnGo");
        player.Command("wait 0.5");
        Assert.False(MSWM.contactUsWindow.gameObject.activeSelf);
    }

    [Fact]
    public void UnansweredContactRequestShowsTheTimeOutDialog()
    {
        // A server that takes the connection and never answers.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        UseServerPort(((IPEndPoint)silent.LocalEndpoint).Port);
        player.Start();
        // With no server answering, the login cannot finish, so the test jumps straight to the
        // main scene to reach the contact window.
        LoadingSceneLogic.LoadToMainScene();
        player.Command("wait 0.5");
        MSWM.contactUsWindow.Show();
        player.Command("wait 0.5");
        player.Command("type MainSceneWindowManager/contactUsWindow/contentInput Hello");
        player.Command("click MainSceneWindowManager/contactUsWindow/sendBtnGo");
        // The limit is the response time-out plus two seconds. The result is not asserted; the
        // dialog's text below is checked instead.
        RunUntil(() => MSWM.confirmWindowEx.IsInNormalDisplay(), RenvoRa.WaittingResponseMessage.TIME_OUT + 2);
        // The listener is stopped before the assertions, so it is closed even when one of them
        // fails.
        silent.Stop();
        Assert.Equal("Your message could not be sent. Please try again later.", MSWM.confirmWindowEx.contentLabel.text);
        // The contact window stays open after the failure.
        Assert.True(MSWM.contactUsWindow.gameObject.activeSelf);
    }

    [Fact]
    public void TutorialFlagsReachTheServerAndComeBackOnTheNextLogin()
    {
        StartServer(0);
        LogIn();
        Assert.False(SettingInfo.IsFinishTutorialStrick());
        SettingInfo.SetFinishTutorialStrick();
        SettingInfo.SetFinishTutorialMatching();
        // Each setter sends the new flags to the server; this waits until the server's record
        // shows the last one.
        Assert.True(RunUntil(() => Ace.settingStatus.TutorialMatch, 10));
        Assert.True(Ace.settingStatus.TutorialStrick);
        // Sound stays on in the server's record, so sending the tutorial flags did not clear the
        // other settings.
        Assert.True(Ace.settingStatus.Sound);

        // The next start logs in again and reads the flags from the server.
        EngineLoop.Reset();
        SettingInfo.SyncSettingStatus(com.golf.proto.CCSettingStatus.DefaultInstance);
        NetSM.checkRsState.state = _State.NONE;
        NetSM.dlFileState.state = _State.NONE;
        // The account is saved again before the second login, as the constructor did for the
        // first.
        SaveSeedAccount();
        LogIn();
        Assert.True(SettingInfo.IsFinishTutorialStrick());
        Assert.True(SettingInfo.IsFinishTutorialMatching());
    }
}
