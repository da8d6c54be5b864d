using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using com.golf.proto;
using UnityEngine;
using Xunit;

// The match scene, its tutorial, the operation queue, the robot, the stroke phases, slow motion,
// the putt path, the club-suit picker, surrender and the replay screen.
public class MatchTests : EngineTest
{
    /// <summary>
    /// Runs after EngineTest's constructor, so the shipped Cfg files are copied into this test's
    /// own empty data folder before CfgDataLoader reads them.
    /// </summary>
    public MatchTests()
    {
        LoadShippedTables();
    }

    // The game started against the server stand-in, logged in and in the main scene.
    ServerAccount LoggedIn()
    {
        // Port 0 takes a free loopback port; the game is pointed at it before Start, so the login
        // goes to this server.
        StartServer(0);
        player.Start();
        // Reaching the main scene is the sign that login and loading finished; sixty seconds of
        // frames is the limit.
        Assert.True(RunUntil(() => Application.loadedLevelName == SceneNameUtil.main_scene, 60));
        // The game's saved account id, filled in by the login, is the key into the server's own
        // account table.
        return server.data.accounts[GameData.Instance().playerData.account.id];
    }

    void ToMatchScene(ScenePlayType playType)
    {
        // An empty level name means the player was never started, so it is started once; a second
        // call keeps the running game.
        if (Application.loadedLevelName == "") player.Start();
        // Set before the load, because the match scene picks tutorial or match logic from this
        // value (see the first test).
        LoadingSceneLogic.scenePlayType = playType;
        Application.LoadLevel(SceneNameUtil.game_scene);
        // LoadLevel only takes effect at the end of a frame: the first frame swaps the scenes and
        // the second lets the new scene's objects run.
        player.Frame();
        player.Frame();
    }

    [Fact]
    public void MatchSceneLoadsTheTutorialForPlayTypeZeroAndTheMatchLogicOtherwise()
    {
        // Both loads happen in one test, so the pvp load has to replace the tutorial scene's
        // objects with the match logic's.
        ToMatchScene(ScenePlayType.tutorial);
        Assert.NotNull(TutorialStrick.instance);
        Assert.Empty(TutorialStrick.instance.GetComponents<GameMainLogic>());
        ToMatchScene(ScenePlayType.pvp);
        Assert.NotNull(GameMainLogic.instance);
        Assert.Empty(GameMainLogic.instance.GetComponents<TutorialStrick>());
        // An exception thrown inside any frame is collected here instead of failing the test at
        // once.
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TutorialLeadsFromWelcomeToTheEndAndAMissedPuttOffersARetry()
    {
        ToMatchScene(ScenePlayType.tutorial);
        TutorialUIContainer ui = GameInWindowManager.instance.tutorialUIContainer;
        string path = "GameInWindowManager/tutorialUIContainer/";
        // Waits past the welcome window's opening before its text is read from the "ls" listing.
        player.Command("wait 1.1");
        Assert.Contains("descLabel: Welcome to golf! Let's learn to play", player.Command("ls"));
        player.Command("click " + path + "tutorialBeginWindow/beginGameBtnGo");
        player.Command("wait 1.5");
        Assert.False(ui.tutorialBeginWindow.gameObject.activeSelf);
        Assert.True(ui.tutorialPlayOneHoleWindow.gameObject.activeSelf);
        player.Command("click " + path + "tutorialPlayOneHoleWindow/continueBtnGo");
        player.Command("wait 2");
        // After continue and two seconds, the camera has moved to the scene's look-at-hole point.
        Assert.Equal(TutorialStrick.instance.scenePoint.lookAtHolePos, TutorialStrick.instance.transform.position);
        Assert.True(ui.tutorialStrickBallToHoleWindow.gameObject.activeSelf);
        player.Command("click " + path + "tutorialStrickBallToHoleWindow/continueBtnGo");
        player.Command("wait 0.5");
        Assert.Equal(GameMainLogic.PrepareStrickSubState.adjust_swing_golf, TutorialStrick.instance.prepareStrickSubState);

        // Calling OnGolfStopMoved stands for the ball coming to rest: false after the swing moves
        // on to the putt phase, and false after a putt counts as a miss.
        TutorialStrick.instance.OnGolfStopMoved(false);
        Assert.Equal(GameMainLogic.PrepareStrickSubState.adjust_putter_golf, TutorialStrick.instance.prepareStrickSubState);
        TutorialStrick.instance.OnGolfStopMoved(false);
        player.Command("wait 0.5");
        Assert.Contains("descLabel: Missed! Aim a little to the right and try again", player.Command("ls"));
        Assert.True(ui.tutorialPutterFailWindow.gameObject.activeSelf);
        player.Command("click " + path + "tutorialPutterFailWindow/continueBtnGo");
        player.Command("wait 0.5");
        Assert.False(ui.tutorialPutterFailWindow.gameObject.activeSelf);

        // True is a holed putt; the success window's continue loads the main scene, and the extra
        // frame lets that deferred load happen.
        TutorialStrick.instance.OnGolfStopMoved(true);
        player.Command("wait 0.5");
        player.Command("click " + path + "tutorialPutterSucWindow/continueBtnGo");
        player.Frame();
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void OperationsAreAllowedOrRefusedByStrokePhase()
    {
        var aim = GameMainLogic.PrepareStrickSubState.adjust_landing_point;
        var swing = GameMainLogic.PrepareStrickSubState.adjust_swing_golf;
        var putt = GameMainLogic.PrepareStrickSubState.adjust_putter_golf;
        var none = GameMainLogic.AdjustStrickTouchState.none;
        var down = GameMainLogic.AdjustStrickTouchState.down;

        // SetOperateReq sets the request that IsValid then judges against a stroke phase and touch
        // state; no scene or server is needed.
        GolfStrickInfo.SetOperateReq(CCAdjustLandingPointRequest.CreateBuilder().Build());
        Assert.True(OperateCheckerUtil.IsValid(aim, none));
        Assert.False(OperateCheckerUtil.IsValid(swing, none));

        // To the sky view: refused while aiming, allowed while swinging, never while putting.
        GolfStrickInfo.SetOperateReq(CCChangeViewRequest.CreateBuilder().SetType(0).Build());
        // Change-view type 0 and type 1 get opposite answers, so the allowed phase depends on the
        // request's type field, not only its class.
        Assert.False(OperateCheckerUtil.IsValid(aim, none));
        Assert.True(OperateCheckerUtil.IsValid(swing, none));
        Assert.False(OperateCheckerUtil.IsValid(putt, none));
        GolfStrickInfo.SetOperateReq(CCChangeViewRequest.CreateBuilder().SetType(1).Build());
        Assert.True(OperateCheckerUtil.IsValid(aim, none));
        Assert.False(OperateCheckerUtil.IsValid(swing, none));

        // A touch starts (type 1) only with no touch; moves and ends (2..4) only during one.
        GolfStrickInfo.SetOperateReq(CCAdjustStrickRequest.CreateBuilder().SetType(1).Build());
        Assert.True(OperateCheckerUtil.IsValid(swing, none));
        Assert.False(OperateCheckerUtil.IsValid(swing, down));
        Assert.False(OperateCheckerUtil.IsValid(aim, none));
        GolfStrickInfo.SetOperateReq(CCAdjustStrickRequest.CreateBuilder().SetType(3).Build());
        Assert.True(OperateCheckerUtil.IsValid(putt, down));
        Assert.False(OperateCheckerUtil.IsValid(putt, none));

        // The strike's data type picks the phase: 0 is accepted only while swinging, 1 while
        // putting.
        GolfStrickInfo.SetOperateReq(CCStrickRequest.CreateBuilder().SetStrickData(CCStrickData.CreateBuilder().SetType(0).Build()).Build());
        Assert.True(OperateCheckerUtil.IsValid(swing, none));
        Assert.False(OperateCheckerUtil.IsValid(putt, none));
        GolfStrickInfo.SetOperateReq(CCStrickRequest.CreateBuilder().SetStrickData(CCStrickData.CreateBuilder().SetType(1).Build()).Build());
        Assert.True(OperateCheckerUtil.IsValid(putt, none));

        // Picking a club suit in a match is allowed only in the aiming phase; adjusting the ball
        // only in the swing phase.
        GolfStrickInfo.SetOperateReq(CCSelectClubSuitInGameRequest.CreateBuilder().Build());
        Assert.True(OperateCheckerUtil.IsValid(aim, none));
        Assert.False(OperateCheckerUtil.IsValid(swing, none));
        GolfStrickInfo.SetOperateReq(CCAdjustBallRequest.CreateBuilder().Build());
        Assert.True(OperateCheckerUtil.IsValid(swing, none));
        Assert.False(OperateCheckerUtil.IsValid(putt, none));
    }

    /// <summary>
    /// Slow motion is switched on in the config and the hole placed at (0,0,10). The camera is
    /// tagged MainCamera and carries GameMainLogic, and one frame starts it. SetInit then puts
    /// SlowMotionUtil back to its initial state before the Camera is returned.
    /// </summary>
    Camera SlowMotionScene()
    {
        ConfigInfo.config = CCConfig.CreateBuilder().SetEnableSlowMotion(true).Build();
        SceneInitUtil.golfHole = new Vector3(0, 0, 10);
        player.Start();
        GameObject camGo = EngineLoop.CreatePlaceholder("Main Camera");
        camGo.tag = "MainCamera";
        camGo.transform.position = new Vector3(2, 2, -3);
        camGo.AddComponent<GameMainLogic>();
        player.Frame();
        SlowMotionUtil.SetInit();
        return camGo.AddComponent<Camera>();
    }

    // Rolls the ball on the ground toward the hole for one frame of game time.
    static Vector3 Roll(Camera cam, Vector3 pos, Vector3 velocity)
    {
        // Moves the ball by one frame of game time, so once slow motion lowers Time.timeScale the
        // same velocity covers less ground each frame.
        pos += velocity * Time.deltaTime;
        SlowMotionUtil.Update(cam, velocity, pos);
        return pos;
    }

    [Fact]
    public void SlowMotionStartsNearTheHoleAndEndsWhenTheBallDrops()
    {
        Camera cam = SlowMotionScene();
        Vector3 pos = Vector3.zero, v = new Vector3(0, 0, 3);
        // At 3 units a second from z = 0, the state leaves init between z 8.5 and 8.7, about 1.4
        // short of the hole. The z < 10 guard ends the loop if slow motion never starts.
        while (SlowMotionUtil.slowMotionState == SlowMotionUtil.slow_motion_init && pos.z < 10) { player.Frame(); pos = Roll(cam, pos, v); }
        Assert.Equal(SlowMotionUtil.slow_motion_enter, SlowMotionUtil.slowMotionState);
        Assert.InRange(pos.z, 8.5f, 8.7f);
        while (SlowMotionUtil.slowMotionState == SlowMotionUtil.slow_motion_enter) { player.Frame(); pos = Roll(cam, pos, v); }
        Assert.Equal(SlowMotionUtil.slow_motion_run, SlowMotionUtil.slowMotionState);
        // In the run state, game time goes at a fifth of the normal speed and the field of view
        // narrows from 60 to 30 degrees.
        Assert.Equal(0.2f, Time.timeScale, 3);
        Assert.Equal(30f, cam.fieldOfView, 3);
        player.Frame();
        pos = Roll(cam, pos, v);
        Vector3 toHole = (SceneInitUtil.golfHole - cam.transform.position).normalized;
        // A dot product above 0.999 means the camera's forward axis points at the hole to within
        // about 2.5 degrees.
        Assert.True(Vector3.Dot(cam.transform.forward, toHole) > 0.999f);

        // The ball drops into the hole.
        pos = new Vector3(0, -0.1f, 10);
        player.Frame();
        SlowMotionUtil.Update(cam, v, pos);
        Assert.Equal(SlowMotionUtil.slow_motion_leave, SlowMotionUtil.slowMotionState);
        // Leave returns to over within 1.5 seconds, with time scale and field of view back at 1
        // and 60.
        player.Command("wait 1.5");
        Assert.Equal(SlowMotionUtil.slow_motion_over, SlowMotionUtil.slowMotionState);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(60f, cam.fieldOfView, 3);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void SlowMotionEndsOnABounceOrWhenItsRunTimesOut()
    {
        Camera cam = SlowMotionScene();
        // At z = 8.7 the ball is already near the hole, so one rolled frame is enough to reach
        // enter.
        Vector3 pos = new Vector3(0, 0, 8.7f);
        player.Frame();
        pos = Roll(cam, pos, new Vector3(0, 0, 3));
        Assert.Equal(SlowMotionUtil.slow_motion_enter, SlowMotionUtil.slowMotionState);
        // After SetBounced, the very next Update moves enter straight to leave.
        SlowMotionUtil.SetBounced();
        player.Frame();
        pos = Roll(cam, pos, new Vector3(0, 0, 3));
        Assert.Equal(SlowMotionUtil.slow_motion_leave, SlowMotionUtil.slowMotionState);
        player.Command("wait 1");
        Assert.Equal(1f, Time.timeScale);

        // The ball stops short of the hole: the run ends after its longest time.
        SlowMotionUtil.SetInit();
        // A ball at 9.7 moving at 0.5 still enters. From then on zero velocity is passed, so only
        // the time limit can end the run.
        pos = new Vector3(0, 0, 9.7f);
        player.Frame();
        Roll(cam, pos, new Vector3(0, 0, 0.5f));
        Assert.Equal(SlowMotionUtil.slow_motion_enter, SlowMotionUtil.slowMotionState);
        int frames = 0;
        // The 200-frame cap keeps the loop finite if leave never comes; each frame adds
        // GamePlayer.FrameTime of counted time.
        for (; frames < 200 && SlowMotionUtil.slowMotionState != SlowMotionUtil.slow_motion_leave; frames++) { player.Frame(); SlowMotionUtil.Update(cam, Vector3.zero, pos); }
        // The counted time must fall between 3.7 and 3.9 seconds, that is 0.8 seconds plus about 3
        // seconds.
        Assert.InRange(frames * GamePlayer.FrameTime, 0.8f + 2.9f, 0.8f + 3.1f);
        // Only after the ball is reported stopped does the state go on from leave to over.
        SlowMotionUtil.OnGolfStopedMoved(cam);
        player.Command("wait 1.5");
        Assert.Equal(SlowMotionUtil.slow_motion_over, SlowMotionUtil.slowMotionState);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PuttPathIsPredictedForAVelocity()
    {
        // The hole and the ball are both at height 1, so every predicted point should stay at y =
        // 1.
        SceneInitUtil.golfHole = new Vector3(0, 1, 10);
        player.Start();
        GameMainLogic logic = Attach<GameMainLogic>("Main Camera");
        logic.golf.transform.position = new Vector3(0, 1, 0);
        // The fake ball gets a Rigidbody; the prediction is then sampled over 120 frames of the
        // same aim along +z.
        logic.golf_fake.AddComponent<Rigidbody>();
        for (int i = 0; i < 120; i++) { player.Frame(); logic.UpdatePushGolfPath(new Vector3(0, 0, 3)); }
        List<Vector3> points = logic.pushPathPoints;
        Assert.Equal(100, points.Count);
        Assert.Equal(new Vector3(0, 1, 0), points[0]);
        for (int i = 1; i < points.Count; i++)
        {
            Assert.Equal(1f, points[i].y);
            Assert.Equal(0f, points[i].x);
            // No step between points may be longer than the first step, so the predicted ball
            // never speeds up along the path.
            Assert.True(points[i].z - points[i - 1].z <= points[1].z - points[0].z + 1e-4f);
        }
        float length = points[99].z;
        Assert.InRange(length, 5f, 10f);

        // A new aim turns and stretches the old path at once, then samples it again.
        player.Frame();
        // The new velocity is 3.6 along +x, 1.2 times the old speed of 3. The last point must land
        // at the old length times 1.2 on the x axis, with z back to 0.
        logic.UpdatePushGolfPath(new Vector3(3.6f, 0, 0));
        Assert.Equal(100, points.Count);
        Assert.Equal(length * 1.2f, points[99].x, 3);
        Assert.Equal(0f, points[99].z, 3);
    }

    /// <summary>
    /// Wraps a request as the queue's message: the given id and code, with the protobuf bytes as
    /// its body.
    /// </summary>
    static RenvoRa.RequestMessage Msg(long id, int code, Google.ProtocolBuffers.IMessage req)
    {
        return new RenvoRa.RequestMessage(id, code, req.ToByteArray());
    }

    [Fact]
    public void AfterAReconnectTheQueueResendsWhatTheServerHasNotTakenThinnedAndPaced()
    {
        ServerAccount account = LoggedIn();
        // Times count up from 1: eight landing-point moves (1 to 8), a touch of types 1, 2, 2, 2,
        // 2, 2, 3 (9 to 15), then a putt strike (16).
        StrickerOpQueue.Init("contest", 1);
        GolfPVPInfo.PrepareRound(0);
        long id = 0;
        for (int i = 0; i < 8; i++)
        {
            var req = CCAdjustLandingPointRequest.CreateBuilder().SetTime(++id).Build();
            StrickerOpQueue.Add_CCAdjustLandingPointRequest(Msg(id, RenvoRa.MessageCode.CC_ADJUST_LANDING_POINT_REQUEST, req), req);
        }
        foreach (int type in new[] { 1, 2, 2, 2, 2, 2, 3 })
        {
            var req = CCAdjustStrickRequest.CreateBuilder().SetTime(++id).SetType(type).Build();
            StrickerOpQueue.Add_CCAdjustStrickRequest(Msg(id, RenvoRa.MessageCode.CC_ADJUST_STRICK_REQUEST, req), req);
        }
        var strick = CCStrickRequest.CreateBuilder().SetTime(++id).SetStrickData(CCStrickData.CreateBuilder().SetType(1).Build()).Build();
        StrickerOpQueue.Add_CCStrickRequest(Msg(id, RenvoRa.MessageCode.CC_STRICK_REQUEST, strick), strick);
        // With the strike queued, the generated status reports operation state 3.
        Assert.Equal(3, StrickerOpQueue.Gen_CCOperateStatus().OpState);

        // The connection is new and the server took the first two.
        StrickerOpQueue.CalculateNeedSendMsg(2);
        Assert.True(StrickerOpQueue.IsUseLocalStrickDataToStrick(2));
        ToMatchScene(ScenePlayType.pvp);
        Stopwatch clock = Stopwatch.StartNew();
        // The queue sends by the wall clock.
        while (account.matchRequests.Count < 11 && clock.ElapsedMilliseconds < 5000) { player.Frame(); Thread.Sleep(10); }
        // At least a second must pass before all eleven arrive, so the resend is paced by the wall
        // clock and not by frames.
        Assert.True(clock.ElapsedMilliseconds >= 1000);
        // Thirty more frames give any extra message time to arrive; the exact array below would
        // then fail.
        for (int i = 0; i < 30; i++) { player.Frame(); Thread.Sleep(10); }
        long[] times = account.matchRequests.Select(r => r is CCAdjustLandingPointRequest ? ((CCAdjustLandingPointRequest)r).Time
            : r is CCAdjustStrickRequest ? ((CCAdjustStrickRequest)r).Time : ((CCStrickRequest)r).Time).ToArray();
        // Of landing points 3 to 8 only 3, 4, 6 and 8 are sent, and of the moves 10 to 14 all but
        // 13. The touch start 9, touch end 15 and strike 16 all go out.
        Assert.Equal(new long[] { 3, 4, 6, 8, 9, 10, 11, 12, 14, 15, 16 }, times);
        // The resent strike carries the logged-in account's id and keeps its putter type 1.
        CCStrickRequest sent = (CCStrickRequest)account.matchRequests[10];
        Assert.Equal(account.id, sent.Id);
        Assert.Equal(1, sent.StrickData.Type);
    }

    [Fact]
    public void RobotChatsComeOutOnTimeAndItsStrokeFeedsTheReplayAndBallFrames()
    {
        CCBallStatus.Builder ball = CCBallStatus.CreateBuilder();
        // A robot turn with a swing strike, opponent chats at 1000 and 3000, ball frames 0, 2 and
        // 4, and a stop status.
        CCOperateData data = CCOperateData.CreateBuilder()
            .SetStrick(CCOperateDataStrick.CreateBuilder().SetStrick(CCStrickRequest.CreateBuilder()
                .SetStrickData(CCStrickData.CreateBuilder().SetType(0).Build()).Build()).Build())
            .SetChats(CCOpreateChat.CreateBuilder().AddOppoChats(CCChatRequest.CreateBuilder().SetTime(1000).Build())
                .AddOppoChats(CCChatRequest.CreateBuilder().SetTime(3000).Build()).Build())
            .SetBallMoves(CCOperateDataBallMoves.CreateBuilder()
                .AddBallStatuses(ball.SetFrameId(0).Build()).AddBallStatuses(ball.SetFrameId(2).Build()).AddBallStatuses(ball.SetFrameId(4).Build()).Build())
            .SetBallMoveStop(CCOperateDataBallMoveStop.CreateBuilder().SetBallStatusEx(CCBallStatusEx.DefaultInstance).Build()).Build();
        CCGetRobotOperateResponse resp = CCGetRobotOperateResponse.CreateBuilder().SetData(data).Build();
        // Fed through the network message handler as if the server had sent it, with no connection
        // involved.
        new RecMsgHandle(NetMgr.Instance()).HandleMessage(new RenvoRa.NetMessage((int)MessageCode.cs_get_robot_operate_resp, resp.ToByteArray()));

        // Queries go in rising time. A chat comes out at the first query at or past its time and
        // only once: 2000 gets nothing because 1000 was already taken, and 9000 gets nothing once
        // both are out.
        Assert.Null(GolfAIInfo.GetReplayChat(500));
        Assert.Equal(1000, GolfAIInfo.GetReplayChat(1200).Time);
        Assert.Null(GolfAIInfo.GetReplayChat(2000));
        Assert.Equal(3000, GolfAIInfo.GetReplayChat(3000).Time);
        Assert.Null(GolfAIInfo.GetReplayChat(9000));
        Assert.Equal(GolfStrickInfo.OperationType.swing, GolfStrickInfo.GetOperationType());
        Assert.True(OperateCheckerUtil.IsValid(GameMainLogic.PrepareStrickSubState.adjust_swing_golf, GameMainLogic.AdjustStrickTouchState.none));

        // Sync starts at frame 0, which matches the status with FrameId 0.
        GolfMoveInfo.StartSyncPvpBallStatus();
        Assert.True(GolfMoveInfo.FindBallStatusIndex());
        Assert.True(GolfMoveInfo.IsSameFrameId());
        // At frame 1 the search moves on to status 2, which no longer matches the frame. The
        // status before it, frame 0, stays the previous one.
        GolfMoveInfo.IncressFrameId();
        Assert.True(GolfMoveInfo.FindBallStatusIndex());
        Assert.False(GolfMoveInfo.IsSameFrameId());
        Assert.Equal(2, GolfMoveInfo.GetPVPBallStatus().FrameId);
        Assert.Equal(0, GolfMoveInfo.GetPreBallStatus().FrameId);
        // Four more steps reach frame 5, past the last status (4). The stop status is then the
        // only data left, and taking it leaves none.
        for (int i = 0; i < 4; i++) GolfMoveInfo.IncressFrameId();
        Assert.False(GolfMoveInfo.FindBallStatusIndex());
        Assert.True(GolfMoveInfo.HasRemainedDataToOperate());
        Assert.NotNull(GolfMoveInfo.GetPVPBallStopMoveStatus());
        Assert.False(GolfMoveInfo.HasRemainedDataToOperate());
    }

    [Fact]
    public void ClubSuitPickerSwitchesThroughTheServerAndSurrenderShowsItsCostThenQuits()
    {
        ServerAccount account = LoggedIn();
        ToMatchScene(ScenePlayType.pvp);
        // Suit 1 holds clubs 0 and 2, suit 2 clubs 1 and 2, and suit 1 is current. Syncing the
        // room and preparing round 0 make this the striker's in-game state.
        CCClubSuitData suits = CCClubSuitData.CreateBuilder().SetCurId(1)
            .AddSuits(CCClubSuitItem.CreateBuilder().SetSuitId(1).AddClubIds(0).AddClubIds(2).Build())
            .AddSuits(CCClubSuitItem.CreateBuilder().SetSuitId(2).AddClubIds(1).AddClubIds(2).Build()).Build();
        CCRoomUserDataLocal stricker = new CCRoomUserDataLocal();
        stricker.clubSuitInGameState = CCClubSuitInGameState.CreateBuilder().SetClubSuitData(suits).Build();
        GolfPVPInfo.SyncRoomStatus(CCVsModeRoomStatus.CreateBuilder().SetVsModeId(1).Build(), stricker);
        GolfPVPInfo.PrepareRound(0);

        SelectClubSuitInGameWindow picker = GameInWindowManager.instance.selectClubSuitInGameWindow;
        picker.Show();
        player.Command("wait 0.5");
        UILabel driver = picker.clubTypeItemsParentGo.transform.GetChild(0).GetComponent<ClubTypeItemSc>().clubNameLabel;
        // The first club item's label starts in quality 0's colour and must turn to quality 1's
        // once suit 2 is current.
        Assert.Equal(ClubInfoUtil.GetColorByQuality(0), driver.color);
        Assert.True(picker.clubSuitTabs[0].selectedGo.activeSelf);
        player.Command("click GameInWindowManager/selectClubSuitInGameWindow/clubSuitTabs1");
        // The tab is only marked selected after the server answers, so frames run until it is. The
        // request and the new current id are checked afterwards.
        Assert.True(RunUntil(() => picker.clubSuitTabs[1].selectedGo.activeSelf, 10));
        Assert.Equal(2, ((CCSelectClubSuitInGameRequest)account.matchRequests[0]).SuitId);
        Assert.Equal(2, GolfPVPInfo.GetStrickerRoomUserData().clubSuitInGameState.ClubSuitData.CurId);
        Assert.Equal(ClubInfoUtil.GetColorByQuality(1), driver.color);
        player.Command("click GameInWindowManager/selectClubSuitInGameWindow/closeBtnGo");
        player.Command("wait 0.5");

        GameInWindowManager.instance.surrenderConfirmWindow.Show();
        player.Command("wait 0.5");
        string ls = player.Command("ls");
        // The surrender window shows its price, 150 coins and 20 cups, before the player confirms.
        Assert.Contains("coinNumLabel: 150", ls);
        Assert.Contains("cupNumLabel: 20", ls);
        player.Command("click GameInWindowManager/surrenderConfirmWindow/surrenderBtnGo");
        // Surrender goes to the server as a quit request, the second match request after the suit
        // switch.
        Assert.True(RunUntil(() => account.matchRequests.Count == 2, 10));
        Assert.IsType<CCQuitGameRequest>(account.matchRequests[1]);
    }

    static GameObject Child(Transform parent, int i)
    {
        return parent.GetChild(i).gameObject;
    }

    /// <summary>
    /// Raises OnClick on an object found by reference, for items created at run time, instead of
    /// finding them by path through player.Command.
    /// </summary>
    static void Click(GameObject go)
    {
        UICamera.Notify(go, "OnClick", null);
    }

    [Fact]
    public void ReplayDataHoldsTheRoundsRecordedStrokeAndARobotPlaysOne()
    {
        // Saving the seeded account first makes LoggedIn log in as 900001, whose recorded replay
        // "900001_1_2" the server holds.
        SaveSeedAccount();
        LoggedIn();
        NetMgr.Instance().SendMsgHandle.GetReplayDataRequest("900001_1_2");
        Assert.True(RunUntil(() => Application.loadedLevelName == SceneNameUtil.game_scene, 10));
        // Loading the replay leaves the round set up at its putt, with the ball's stop status at
        // frame 18.
        Assert.Equal(GolfStrickInfo.OperationType.putter, GolfStrickInfo.GetOperationType());
        Assert.Equal(18, GolfMoveInfo.GetPVPBallStopMoveStatus().Status.FrameId);

        // The first recorded stroke: a swing, taken at the time the response came.
        long sent = MyTimeUtil.CurrentTimeMillis();
        // The robot request has an empty body and no message index.
        NetMgr.Instance().Request((int)MessageCode.cs_get_robot_operate_req, new byte[0], NetMgr.INVALID_MESSAGE_INDEX);
        Assert.True(RunUntil(GolfAIInfo.HasGetRobotOperateResp, 10));
        Assert.Equal(0, GolfAIInfo.GetStrickData().Type);
        // The operate time must fall between the send and now, so it is taken when the response is
        // handled.
        Assert.InRange((long)GolfAIInfo.getAIOperateTime, sent, MyTimeUtil.CurrentTimeMillis());
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void ReplayScreenListsMatchesFavouritesRenamesAndDeletesFavourites()
    {
        ServerAccount account = LoggedIn();
        // One builder is reused for every item: each Build takes its fields as set at that moment.
        CCUserReplayItem.Builder round = CCUserReplayItem.CreateBuilder().SetUserId(account.id);
        // The first match holds A1 and the already favoured A2, the second match only B1. The
        // window should therefore list two matches and one favourite out of 100.
        account.contests.Add(new List<CCUserReplayItem> { round.SetCombId("a1").SetName("Round A1").SetTime(1).SetFaved(false).Build(),
            round.SetCombId("a2").SetName("Round A2").SetTime(2).SetFaved(true).Build() });
        account.contests.Add(new List<CCUserReplayItem> { round.SetCombId("b1").SetName("Round B1").SetTime(3).SetFaved(false).Build() });

        ReplayInfoWindow window = MainSceneWindowManager.instance.replayInfoWindow;
        window.Show();
        Assert.True(RunUntil(() => window.recentMatchContainerGo.transform.childCount == 2, 10));
        Assert.Equal("1/100", window.collectTabLabel.text);

        // The first match opens to its rounds; the first round becomes a favourite.
        RecentReplayOneMatchItemSc match = Child(window.recentMatchContainerGo.transform, 0).GetComponent<RecentReplayOneMatchItemSc>();
        Click(match.gameObject);
        player.Frame();
        player.Command("wait 0.5");
        Assert.Equal(2, match.roundContainerTf.childCount);
        RecentReplayOneRoundItemSc a1 = Child(match.roundContainerTf, 0).GetComponent<RecentReplayOneRoundItemSc>();
        Assert.Equal("Round A1", a1.roundDescLabel.text);
        // The favourite count goes up to 2/100 locally at once; the server's flag is checked only
        // after frames have run.
        Click(a1.collectBtnGo);
        Assert.Equal("2/100", window.collectTabLabel.text);
        Assert.True(a1.collectedFlagSprite.gameObject.activeSelf);
        Assert.True(RunUntil(() => account.contests[0][0].Faved, 10));

        // Renamed through the keyboard: trimmed and cut to 30 characters.
        Click(a1.editBtnGo);
        player.Command("wait 0.5");
        RenameReplayWindow rename = MainSceneWindowManager.instance.renameReplayWindow;
        Click(rename.inputTouchGo);
        // The typed text begins with spaces and runs to 39 characters; trimmed and cut to 30, it
        // becomes "My best putt of the whole seas".
        player.Command("type MainSceneWindowManager/renameReplayWindow/inputTouchGo    My best putt of the whole season so far");
        player.Command("wait 0.6");
        Click(rename.okBtnGo);
        Assert.Equal("My best putt of the whole seas", a1.roundDescLabel.text);
        Assert.True(RunUntil(() => account.contests[0][0].Name == "My best putt of the whole seas", 10));

        // Favourites: select all, delete, confirm.
        player.Command("wait 0.5");
        Click(window.collectTabSc.gameObject);
        // The favourites tab lists both favoured rounds, and the renamed A1 is the second item.
        Assert.Equal(2, window.collectRoundContainerGo.transform.childCount);
        Assert.Equal("My best putt of the whole seas", Child(window.collectRoundContainerGo.transform, 1).GetComponent<CollectedOneRoundItemSc>().roundDescLabel.text);
        Click(window.selectAllBtnGo);
        Click(window.deleteBtnGo);
        player.Command("wait 0.5");
        // Deleting asks first; only the confirm window's OK clears the favourites locally and
        // unfavours both rounds on the server.
        player.Command("click MainSceneWindowManager/yesNoConfirmWindow/okBtnGo");
        Assert.Equal("0/100", window.collectTabLabel.text);
        Assert.Equal(0, window.collectRoundContainerGo.transform.childCount);
        Assert.True(RunUntil(() => !account.contests[0][0].Faved && !account.contests[0][1].Faved, 10));
        Assert.Empty(EngineLoop.Exceptions);
    }
}
