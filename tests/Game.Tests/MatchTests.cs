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
    readonly GamePlayer player = new GamePlayer();
    GameServer server;

    public MatchTests()
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "src/Cfg/language.csv"))) dir = Path.GetDirectoryName(dir);
        Directory.CreateDirectory(Path.Combine(EngineLoop.DataPath, "Cfg"));
        File.Copy(Path.Combine(dir, "src/Cfg/language.csv"), Path.Combine(EngineLoop.DataPath, "Cfg/language.csv"));
    }

    public override void Dispose()
    {
        if (server != null) server.Stop();
        base.Dispose();
    }

    // The game started against the server stand-in, logged in and in the main scene.
    ServerAccount LoggedIn()
    {
        typeof(GameData).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        NetSM.checkRsState.state = _State.NONE;
        NetSM.dlFileState.state = _State.NONE;
        server = GameServer.FromOutputFolder();
        server.Start(0, 0);
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server.Port.ToString());
        NetMgr.SetToServer(false, 0);
        player.Start();
        Assert.True(RunUntil(() => Application.loadedLevelName == SceneNameUtil.main_scene, 60));
        return server.data.accounts[GameData.Instance().playerData.account.id];
    }

    bool RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += GamePlayer.FrameTime)
        {
            player.Frame();
            Thread.Sleep(1);
        }
        return done();
    }

    void ToMatchScene(ScenePlayType playType)
    {
        if (Application.loadedLevelName == "") player.Start();
        LoadingSceneLogic.scenePlayType = playType;
        Application.LoadLevel(SceneNameUtil.game_scene);
        player.Frame();
        player.Frame();
    }

    [Fact]
    public void MatchSceneLoadsTheTutorialForPlayTypeZeroAndTheMatchLogicOtherwise()
    {
        ToMatchScene(ScenePlayType.tutorial);
        Assert.NotNull(TutorialStrick.instance);
        Assert.Empty(TutorialStrick.instance.GetComponents<GameMainLogic>());
        ToMatchScene(ScenePlayType.pvp);
        Assert.NotNull(GameMainLogic.instance);
        Assert.Empty(GameMainLogic.instance.GetComponents<TutorialStrick>());
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TutorialLeadsFromWelcomeToTheEndAndAMissedPuttOffersARetry()
    {
        ToMatchScene(ScenePlayType.tutorial);
        TutorialUIContainer ui = GameInWindowManager.instance.tutorialUIContainer;
        string path = "GameInWindowManager/tutorialUIContainer/";
        player.Command("wait 1.1");
        Assert.Contains("descLabel: " + I18NUtil.GetValue("tutorial_strick_welcome_tip"), player.Command("ls"));
        player.Command("click " + path + "tutorialBeginWindow/beginGameBtnGo");
        player.Command("wait 1.5");
        Assert.False(ui.tutorialBeginWindow.gameObject.activeSelf);
        Assert.True(ui.tutorialPlayOneHoleWindow.gameObject.activeSelf);
        player.Command("click " + path + "tutorialPlayOneHoleWindow/continueBtnGo");
        player.Command("wait 2");
        Assert.Equal(TutorialStrick.instance.scenePoint.lookAtHolePos, TutorialStrick.instance.transform.position);
        Assert.True(ui.tutorialStrickBallToHoleWindow.gameObject.activeSelf);
        player.Command("click " + path + "tutorialStrickBallToHoleWindow/continueBtnGo");
        player.Command("wait 0.5");
        Assert.Equal(GameMainLogic.PrepareStrickSubState.adjust_swing_golf, TutorialStrick.instance.prepareStrickSubState);

        TutorialStrick.instance.OnGolfStopMoved(false);
        Assert.Equal(GameMainLogic.PrepareStrickSubState.adjust_putter_golf, TutorialStrick.instance.prepareStrickSubState);
        TutorialStrick.instance.OnGolfStopMoved(false);
        player.Command("wait 0.5");
        Assert.Contains("descLabel: " + I18NUtil.GetValue("tutorial_putter_fail_aim_right"), player.Command("ls"));
        Assert.True(ui.tutorialPutterFailWindow.gameObject.activeSelf);
        player.Command("click " + path + "tutorialPutterFailWindow/continueBtnGo");
        player.Command("wait 0.5");
        Assert.False(ui.tutorialPutterFailWindow.gameObject.activeSelf);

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

        GolfStrickInfo.SetOperateReq(CCAdjustLandingPointRequest.CreateBuilder().Build());
        Assert.True(OperateCheckerUtil.IsValid(aim, none));
        Assert.False(OperateCheckerUtil.IsValid(swing, none));

        // To the sky view: refused while aiming, allowed while swinging, never while putting.
        GolfStrickInfo.SetOperateReq(CCChangeViewRequest.CreateBuilder().SetType(0).Build());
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

        GolfStrickInfo.SetOperateReq(CCStrickRequest.CreateBuilder().SetStrickData(CCStrickData.CreateBuilder().SetType(0).Build()).Build());
        Assert.True(OperateCheckerUtil.IsValid(swing, none));
        Assert.False(OperateCheckerUtil.IsValid(putt, none));
        GolfStrickInfo.SetOperateReq(CCStrickRequest.CreateBuilder().SetStrickData(CCStrickData.CreateBuilder().SetType(1).Build()).Build());
        Assert.True(OperateCheckerUtil.IsValid(putt, none));

        GolfStrickInfo.SetOperateReq(CCSelectClubSuitInGameRequest.CreateBuilder().Build());
        Assert.True(OperateCheckerUtil.IsValid(aim, none));
        Assert.False(OperateCheckerUtil.IsValid(swing, none));
        GolfStrickInfo.SetOperateReq(CCAdjustBallRequest.CreateBuilder().Build());
        Assert.True(OperateCheckerUtil.IsValid(swing, none));
        Assert.False(OperateCheckerUtil.IsValid(putt, none));
    }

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
        pos += velocity * Time.deltaTime;
        SlowMotionUtil.Update(cam, velocity, pos);
        return pos;
    }

    [Fact]
    public void SlowMotionStartsNearTheHoleAndEndsWhenTheBallDrops()
    {
        Camera cam = SlowMotionScene();
        Vector3 pos = Vector3.zero, v = new Vector3(0, 0, 3);
        while (SlowMotionUtil.slowMotionState == SlowMotionUtil.slow_motion_init && pos.z < 10) { player.Frame(); pos = Roll(cam, pos, v); }
        Assert.Equal(SlowMotionUtil.slow_motion_enter, SlowMotionUtil.slowMotionState);
        Assert.InRange(pos.z, 8.5f, 8.7f);
        while (SlowMotionUtil.slowMotionState == SlowMotionUtil.slow_motion_enter) { player.Frame(); pos = Roll(cam, pos, v); }
        Assert.Equal(SlowMotionUtil.slow_motion_run, SlowMotionUtil.slowMotionState);
        Assert.Equal(0.2f, Time.timeScale, 3);
        Assert.Equal(30f, cam.fieldOfView, 3);
        player.Frame();
        pos = Roll(cam, pos, v);
        Vector3 toHole = (SceneInitUtil.golfHole - cam.transform.position).normalized;
        Assert.True(Vector3.Dot(cam.transform.forward, toHole) > 0.999f);

        // The ball drops into the hole.
        pos = new Vector3(0, -0.1f, 10);
        player.Frame();
        SlowMotionUtil.Update(cam, v, pos);
        Assert.Equal(SlowMotionUtil.slow_motion_leave, SlowMotionUtil.slowMotionState);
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
        Vector3 pos = new Vector3(0, 0, 8.7f);
        player.Frame();
        pos = Roll(cam, pos, new Vector3(0, 0, 3));
        Assert.Equal(SlowMotionUtil.slow_motion_enter, SlowMotionUtil.slowMotionState);
        SlowMotionUtil.SetBounced();
        player.Frame();
        pos = Roll(cam, pos, new Vector3(0, 0, 3));
        Assert.Equal(SlowMotionUtil.slow_motion_leave, SlowMotionUtil.slowMotionState);
        player.Command("wait 1");
        Assert.Equal(1f, Time.timeScale);

        // The ball stops short of the hole: the run ends after its longest time.
        SlowMotionUtil.SetInit();
        pos = new Vector3(0, 0, 9.7f);
        player.Frame();
        Roll(cam, pos, new Vector3(0, 0, 0.5f));
        Assert.Equal(SlowMotionUtil.slow_motion_enter, SlowMotionUtil.slowMotionState);
        int frames = 0;
        for (; frames < 200 && SlowMotionUtil.slowMotionState != SlowMotionUtil.slow_motion_leave; frames++) { player.Frame(); SlowMotionUtil.Update(cam, Vector3.zero, pos); }
        Assert.InRange(frames * GamePlayer.FrameTime, 0.8f + 2.9f, 0.8f + 3.1f);
        SlowMotionUtil.OnGolfStopedMoved(cam);
        player.Command("wait 1.5");
        Assert.Equal(SlowMotionUtil.slow_motion_over, SlowMotionUtil.slowMotionState);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PuttPathIsPredictedForAVelocity()
    {
        SceneInitUtil.golfHole = new Vector3(0, 1, 10);
        player.Start();
        GameMainLogic logic = Attach<GameMainLogic>("Main Camera");
        logic.golf.transform.position = new Vector3(0, 1, 0);
        logic.golf_fake.AddComponent<Rigidbody>();
        for (int i = 0; i < 120; i++) { player.Frame(); logic.UpdatePushGolfPath(new Vector3(0, 0, 3)); }
        List<Vector3> points = logic.pushPathPoints;
        Assert.Equal(100, points.Count);
        Assert.Equal(new Vector3(0, 1, 0), points[0]);
        for (int i = 1; i < points.Count; i++)
        {
            Assert.Equal(1f, points[i].y);
            Assert.Equal(0f, points[i].x);
            Assert.True(points[i].z - points[i - 1].z <= points[1].z - points[0].z + 1e-4f);
        }
        float length = points[99].z;
        Assert.InRange(length, 5f, 10f);

        // A new aim turns and stretches the old path at once, then samples it again.
        player.Frame();
        logic.UpdatePushGolfPath(new Vector3(3.6f, 0, 0));
        Assert.Equal(100, points.Count);
        Assert.Equal(length * 1.2f, points[99].x, 3);
        Assert.Equal(0f, points[99].z, 3);
    }
}
