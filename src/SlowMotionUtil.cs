/*
 * Runs a slow-motion camera effect for a golf ball nearing the hole, as a five-state machine that
 * Update advances once per call. In the init state it predicts whether the ball will reach the
 * hole soon. In the enter state it zooms the field of view with a DOTween tween, ramps
 * Time.timeScale down and turns the camera toward the hole. The run state holds that view until an
 * exit check passes. The leave state restores the field of view, then ramps timeScale back to 1
 * and ends in over. All state is static and shared by Update, the tween callbacks and the public
 * entry points; timers use unscaled time and tweens use SetUpdate(true), so the effect runs at
 * real speed whatever the time scale.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class SlowMotionUtil
{
    /// <summary>
    /// Tween ids let DOTween.Kill stop a specific tween by id in StopEnterToLeave and
    /// OnRestoreGameRunning.
    /// </summary>
    public static string slow_motion_enter_camera_fov_id = "slow_motion_enter_camera_fov_id";
    public static string slow_motion_leave_camera_fov_id = "slow_motion_leave_camera_fov_id";
    public static string slow_motion_leave_other_id = "slow_motion_leave_other_id";

    /// <summary>
    /// State values move forward init, enter, run, leave, over; within this class only SetInit puts
    /// the state back to init.
    /// </summary>
    public const int slow_motion_init = 0;
    public const int slow_motion_enter = 1;
    public const int slow_motion_run = 2;
    public const int slow_motion_leave = 3;
    public const int slow_motion_over = 4;

    public static int slowMotionState = slow_motion_init;

    /// <summary>
    /// Field of view restored on leaving and on OnRestoreGameRunning; it is a fixed value and is
    /// not read from the camera.
    /// </summary>
    private static float cameraOriginFov = 60;

    /// <summary>
    /// Eased enter progress in 0..1, kept after the enter state so the run and leave rotations can
    /// use it.
    /// </summary>
    private static float enterPer = 0;
    /// <summary>
    /// Phase timers, all accumulated from Time.unscaledDeltaTime and reset when their phase starts.
    /// </summary>
    private static float slowMotionEnterStateExcTime = 0.0f;
    private static float slowMotionRunStateExcTime = 0.0f;
    private static float slowMotionLeaveStateExcTime = 0.0f;
    /// <summary>
    /// Leave durations, both computed by SetLeaveAnimTotalTime before the leave tweens start.
    /// </summary>
    private static float slowMotionLeave_RestoreCamFovTotalTime = 0.0f;
    private static float slowMotionLeaveStateTotalTime = 0.0f;

    /// <summary>
    /// Set by SetBounced; cleared on SetInit and EnterSlowMotion, so a collision before entering
    /// does not count.
    /// </summary>
    private static bool hasBounced = false;

    private static GameObject tmpObj;

    public static GameObject TmpObj
    {
        get
        {
            // Unity's null check also returns true for a destroyed object, so the helper is
            // recreated if it is destroyed.
            if (tmpObj == null)
            {
                tmpObj = new GameObject("SlowMotionUtilTmpGo");
            }
            return tmpObj;
        }
    }

    //在慢动作期间，只要产生碰撞则停止慢动作（包括金币，splash，底部，反弹物等）
    public static void SetBounced()
    {
        // Collisions are ignored while slow motion is disabled in the config.
        if (!IsEnableSlowMotion())
        {
            return;
        }
        hasBounced = true;
    }

    //判断高尔夫球接近洞口，并进入慢动作检测时刻
    public static bool CheckIsCloseToHole(Vector3 velocityDir, Vector3 ballPos)
    {
        // Estimates how far the ball moves toward the hole during the enter phase and triggers if
        // the hole lies within that distance.
        float slowMotionTriggerEnter_HorDisF = GameMainLogic.instance.slowMotionTriggerEnter_HorDisF;
        float slowMotionTriggerEnter_VerHeight = GameMainLogic.instance.slowMotionTriggerEnter_VerHeight;
        float slowMotionTimeScale = GameMainLogic.instance.slowMotionTimeScale;
        float slowMotionEnterTime = GameMainLogic.instance.slowMotionEnterTime;
        float slowMotionEnterTimeScaleChangeTime = GameMainLogic.instance.slowMotionEnterTimeScaleChangeTime;
        float slowMotionCameraArriveEarlyTime = GameMainLogic.instance.slowMotionCameraArriveEarlyTime;

        // Height is dropped from both vectors, so the angle and distances are horizontal; the
        // vertical gap is checked separately against a threshold.
        Vector3 temDir = new Vector3(velocityDir.x, 0, velocityDir.z);
        float verHig = Mathf.Abs(SceneInitUtil.golfHole.y - ballPos.y);
        Vector3 ball_to_hole_dir = (SceneInitUtil.golfHole - ballPos);
        ball_to_hole_dir.y = 0;

        float angle = Vector3.Angle(ball_to_hole_dir, temDir);
        // An angle under 90 degrees means the horizontal velocity has a component toward the hole.
        if (angle < 90 && verHig <= slowMotionTriggerEnter_VerHeight)
        {
            float ball_to_hole_dis = ball_to_hole_dir.magnitude;
            float ball_to_hole_dis_VelocityDir_part = temDir.magnitude * Mathf.Cos(angle * Mathf.Deg2Rad);

            // While timeScale ramps linearly from 1 to s, the average speed factor is (1+s)/2;
            // disPart_1 covers the remaining enter time plus the camera lead time at factor s.
            // Example: component 10, s=0.2, ramp 0.5, enter 1, lead 0.2 gives 3 + 10*0.2*0.7 =
            // 4.4, times the factor.
            float disPart = 0.5f * (1 + slowMotionTimeScale) * ball_to_hole_dis_VelocityDir_part * slowMotionEnterTimeScaleChangeTime;
            float disPart_1 = ball_to_hole_dis_VelocityDir_part * slowMotionTimeScale * (slowMotionEnterTime + slowMotionCameraArriveEarlyTime
                - slowMotionEnterTimeScaleChangeTime);

            float velocityDisAll = (disPart + disPart_1) * slowMotionTriggerEnter_HorDisF;
            // The 0.15 margin counts the ball as arriving a little before it reaches the hole's
            // centre.
            if (ball_to_hole_dis - 0.15f <= velocityDisAll)
            {
                return true;
            }
        }
        return false;
    }


    //判断高尔夫球接近洞口，并进入慢动作检测时刻
    public static bool CheckIsCloseToHoleNew(Vector3 velocity, Vector3 ballPos)
    {
        // Same trigger with a falling branch and a rolling branch; the velocity's y component is
        // used, so the full velocity must be passed.
        float slowMotionTriggerEnter_HorDisF = GameMainLogic.instance.slowMotionTriggerEnter_HorDisF;
        float slowMotionTimeScale = GameMainLogic.instance.slowMotionTimeScale;
        float slowMotionEnterTime = GameMainLogic.instance.slowMotionEnterTime;
        float slowMotionEnterTimeScaleChangeTime = GameMainLogic.instance.slowMotionEnterTimeScaleChangeTime;
        float slowMotionCameraArriveEarlyTime = GameMainLogic.instance.slowMotionCameraArriveEarlyTime;
        float slowMotionTriggerEnter_Radius = GameMainLogic.instance.slowMotionTriggerEnter_Radius;

        Vector3 temDir = new Vector3(velocity.x, 0, velocity.z);
        float verHig = Mathf.Abs(SceneInitUtil.golfHole.y - ballPos.y);
        Vector3 ball_to_hole_dir = (SceneInitUtil.golfHole - ballPos);
        ball_to_hole_dir.y = 0;

        float angle = Vector3.Angle(ball_to_hole_dir, temDir);
        if (angle < 90)
        {
            float groundY = GameMainLogic.getGroundY(ballPos);
            // Falling branch: the ball is at least 0.1 above both the hole height and the ground
            // and is moving down.
            if (verHig >= 0.1f && groundY + 0.1f <= ballPos.y && velocity.y < 0)
            {
                //falling
                float v1 = velocity.y;
                // Gravity acts over the same effective times as the horizontal estimate; each
                // distance follows from (v_end^2 - v_start^2) / (2g).
                float v2 = v1 + Physics.gravity.y * (0.5f * (1 + slowMotionTimeScale) * slowMotionEnterTimeScaleChangeTime);
                float d1 = (v2 * v2 - v1 * v1) / (2 * Physics.gravity.y);

                float v3 = v2 + Physics.gravity.y * slowMotionTimeScale * (slowMotionEnterTime + slowMotionCameraArriveEarlyTime
                    - slowMotionEnterTimeScaleChangeTime);
                float d2 = (v3 * v3 - v2 * v2) / (2 * Physics.gravity.y);

                //falling distance
                float disAll = Mathf.Abs(d1 + d2);
                // Only if the predicted drop reaches the hole height less 0.04 is the landing
                // point worked out.
                if (disAll >= verHig - 0.04f)
                {
                    //落点
                    float a1 = 0.5f * Physics.gravity.y;
                    float b1 = v1;
                    float c1 = verHig - 0.04f;
                    float delta1 = b1 * b1 - 4 * a1 * c1;
                    if (delta1 >= 0)
                    {
                        float landTime = 0;
                        float ta1 = (-b1 + Mathf.Sqrt(delta1)) / (2 * a1);
                        float ta2 = (-b1 - Mathf.Sqrt(delta1)) / (2 * a1);
                        // The larger root is kept, as it is the forward-in-time solution; a
                        // non-positive result rejects the trigger.
                        if (ta1 < ta2)
                        {
                            landTime = ta2;
                        }
                        else
                        {
                            landTime = ta1;
                        }
                        if (landTime <= 0)
                        {
                            return false;
                        }
                        // Landing point in the horizontal plane, the current position moved by
                        // horizontal velocity for landTime; it triggers if it falls within the
                        // configured radius of the hole.
                        Vector3 beijingDianPos = new Vector3(ballPos.x, 0, ballPos.z) + temDir * landTime;
                        Vector3 xiajiangDianPos = new Vector3(beijingDianPos.x, SceneInitUtil.golfHole.y + 0.04f, beijingDianPos.z);
                        float dis1 = Vector3.Distance(new Vector3(beijingDianPos.x, SceneInitUtil.golfHole.y, beijingDianPos.z), SceneInitUtil.golfHole);
                        if (dis1 <= slowMotionTriggerEnter_Radius)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            else if (groundY + 0.04f + 0.02f >= ballPos.y && velocity.y < 2)
            {
                //rolling or fall
                float ball_to_hole_dis_VelocityDir_part = temDir.magnitude * Mathf.Cos(angle * Mathf.Deg2Rad);
                float disPart = 0.5f * (1 + slowMotionTimeScale) * ball_to_hole_dis_VelocityDir_part * slowMotionEnterTimeScaleChangeTime;
                float disPart_1 = ball_to_hole_dis_VelocityDir_part * slowMotionTimeScale * (slowMotionEnterTime + slowMotionCameraArriveEarlyTime
                    - slowMotionEnterTimeScaleChangeTime);
                float velocityDisAll = (disPart + disPart_1) * slowMotionTriggerEnter_HorDisF;
                if (ball_to_hole_dir.magnitude - 0.15f <= velocityDisAll)
                {
                    return true;
                }
            }
        }
        return false;
    }


    public static int GetQiGanCollideLayer()
    {
        // Bit mask holding only the Default layer, used by both casts below.
        int lay = 1 << LayerMask.NameToLayer("Default");
        return lay;
    }

    /// <summary>
    /// Reports whether the first thing between the two points carries the "qi_gan" tag.
    /// </summary>
    public static bool CheckIsCollideWithQiGan(Vector3 fromPos,Vector3 toPos)
    {
        Vector3 ray = toPos - fromPos;

        Ray r = new Ray(fromPos, ray);
        RaycastHit rayhit;
        // The sphere cast of radius 0.04 runs only when the thin ray hits nothing; if the ray hits
        // an untagged collider the result is false.
        if (Physics.Raycast(r, out rayhit,ray.magnitude, GetQiGanCollideLayer()))
        {
            if (rayhit.collider.tag.Equals("qi_gan"))
            {
                return true;
            }
        }
        else if(Physics.SphereCast(fromPos,0.04f,ray,out rayhit,ray.magnitude, GetQiGanCollideLayer()))
        {
            if (rayhit.collider.tag.Equals("qi_gan"))
            {
                return true;
            }
        }
        return false;
    }

    //判断当前物体远离了洞口，需要退出慢动作时刻
    public static bool CheckIsFarAwayFromHole(Camera mainCamera, Vector3 velocityDir, Vector3 ballPos)
    {
        // Exit test: the ball must be moving horizontally away from the hole and also off to the
        // side of the view.
        float slowMotionTriggerLeave_ViewportF = GameMainLogic.instance.slowMotionTriggerLeave_ViewportF;

        Vector3 temDir = new Vector3(velocityDir.x, 0, velocityDir.z);
        Vector3 ball_to_hole_dir = (SceneInitUtil.golfHole - ballPos);
        ball_to_hole_dir.y = 0;
        float golfHoleToBallDis = ball_to_hole_dir.magnitude;

        float angle = Vector3.Angle(ball_to_hole_dir, temDir);
        if (angle >= 90)
        {
            // Projects through Camera.main rather than the mainCamera argument; z <= 0 means the
            // ball is behind the camera, and f0 is the horizontal offset from the viewport centre.
            Vector3 pointView = Camera.main.WorldToViewportPoint(ballPos);
            float f0 = Mathf.Abs(0.5f - pointView.x);
            if (pointView.z <= 0 || f0 >= slowMotionTriggerLeave_ViewportF)
            {
                return true;
            }
        }            
        return false;
    }

    //判断是否小球已经接近洞口
    public static bool CheckIsGoingToHole(Vector3 ballPos)
    {
        // Passes a point the configured distance below the hole and a 0.15 radius to
        // MyMathUtils.isPointBellowInCircle.
        float slowMotionHoleTriggerBellowDis = GameMainLogic.instance.slowMotionHoleTriggerBellowDis;
        if (MyMathUtils.isPointBellowInCircle(ballPos, SceneInitUtil.golfHole - new Vector3(0, slowMotionHoleTriggerBellowDis, 0), 0.15f))
        {
            return true;
        }
        return false;
    }

    //设置执行状态为SlowMotion_Init
    public static void SetInit()
    {
        // Resets only the state and bounce flag; tweens and Time.timeScale are not touched here.
        if (!IsEnableSlowMotion())
        {
            return;
        }
        slowMotionState = slow_motion_init;
        hasBounced = false;
    }

    //SlowMotion进行状态执行的时刻
    public static void UpdateSlowMotionInit(Camera mainCamera, Vector3 velocityDir, Vector3 ballPos)
    {
        // The velocity argument goes straight to CheckIsCloseToHoleNew, which reads its y
        // component.
        if (SlowMotionUtil.CheckIsCloseToHoleNew(velocityDir, ballPos))
        {
            EnterSlowMotion(mainCamera);
        }
    }

    public static void EnterSlowMotion(Camera mainCamera)
    {
        slowMotionState = slow_motion_enter;

        float slowMotionFov = GameMainLogic.instance.slowMotionFov;
        float slowMotionEnterTime = GameMainLogic.instance.slowMotionEnterTime;
        // The zoom runs on unscaled time for slowMotionEnterTime seconds; its completion switches
        // the state to run.
        mainCamera.DOFieldOfView(slowMotionFov, slowMotionEnterTime).SetEase(Ease.OutSine).SetUpdate(true).SetId(slow_motion_enter_camera_fov_id)
            .OnComplete(OnCompleteSlowMotionEnter);

        slowMotionEnterStateExcTime = 0.0f;
        hasBounced = false;
    }

    private static void OnCompleteSlowMotionEnter()
    {
        slowMotionState = slow_motion_run;

        slowMotionRunStateExcTime = 0.0f;
    }

    public static void UpdateSlowMotionEnter(Camera mainCamera, Vector3 ballPos)
    {
        // Unscaled time keeps the ramp length in real seconds while timeScale drops.
        slowMotionEnterStateExcTime += Time.unscaledDeltaTime;

        float slowMotionEnterTime = GameMainLogic.instance.slowMotionEnterTime;
        float per = slowMotionEnterStateExcTime / slowMotionEnterTime;
        per = Mathf.Clamp01(per);
        SlowMotionUtil.enterPer = Interpolation.linear.apply(per);

        Quaternion rotation = GetSlowMotionEnterAndRunRotation(mainCamera,enterPer);
        mainCamera.transform.rotation = rotation;

        // timeScale moves linearly from 1 to the configured scale over the change time, then stays
        // there. Example: scale 0.2, change time 0.5, 0.25 s elapsed gives 0.6.
        float enterTimeScalePer = slowMotionEnterStateExcTime / GameMainLogic.instance.slowMotionEnterTimeScaleChangeTime;
        enterTimeScalePer = Mathf.Clamp01(enterTimeScalePer);
        Time.timeScale = enterTimeScalePer * (GameMainLogic.instance.slowMotionTimeScale - 1) + 1;

        // A collision during enter cuts straight to leave, with leave durations shortened to match
        // the enter progress.
        if (hasBounced)
        {
            StopEnterToLeave(mainCamera);
        }
    }

    public static Quaternion GetSlowMotionEnterAndRunRotation(Camera mainCamera,float per)
    {
        // The per argument is not read; the blend uses the static enterPer. Lerping from the
        // current rotation each frame moves the camera that fraction of the remaining angle, so at
        // enterPer 1 it looks straight at the hole.
        Quaternion curRotation = mainCamera.transform.rotation;

        // The helper object placed at the camera and pointed at the hole gives the target
        // rotation.
        TmpObj.transform.position = mainCamera.transform.position;
        TmpObj.transform.LookAt(SceneInitUtil.golfHole, Vector3.up);
        Quaternion endRotation = TmpObj.transform.rotation;

        Quaternion rotation = Quaternion.Lerp(curRotation, endRotation, enterPer);
        return rotation;
    }

    public static void UpdateSlowMotionRun(Camera mainCamera,Vector3 velocityDir,Vector3 ballPos)
    {
        Quaternion rotation = GetSlowMotionEnterAndRunRotation(mainCamera, 1);
        mainCamera.transform.rotation = rotation;

        // Because || short-circuits, the run timer in IsRunStateMaxTime advances only on frames
        // where the first two checks return false.
        if (CheckIsFarAwayFromHole(mainCamera, velocityDir, ballPos) || CheckIsGoingToHole(ballPos)
            || IsRunStateMaxTime() || hasBounced)
        {
            //由系统判定已经接近或者是等待慢动作终结时长退出
            LeaveSlowMotion(mainCamera);

        }
    }

    private static bool IsRunStateMaxTime()
    {
        float slowMotionRunStateMaxTime = GameMainLogic.instance.slowMotionRunStateMaxTime;
        // Increments the run timer as a side effect, so each call advances the run-time limit.
        slowMotionRunStateExcTime += Time.unscaledDeltaTime;
        if (slowMotionRunStateExcTime >= slowMotionRunStateMaxTime)
        {
            return true;
        }
        return false;
    }

    public static void LeaveSlowMotion(Camera mainCamera)
    {
        slowMotionState = slow_motion_leave;

        slowMotionLeaveStateExcTime = 0.0f;

        // Must run before the tween so it uses the restore duration computed from this leave.
        SetLeaveAnimTotalTime(mainCamera.fieldOfView);

        mainCamera.DOFieldOfView(cameraOriginFov, slowMotionLeave_RestoreCamFovTotalTime).SetEase(Ease.InQuad).SetUpdate(true).SetId(slow_motion_leave_camera_fov_id)
            .OnComplete(OnFinishRestoreCamFov).OnUpdate(OnUpdateRestoreCamFov);
    }

    /// <summary>
    /// Counts leave time during the FOV restore so the rotation blend and the later timeScale ramp
    /// share one clock.
    /// </summary>
    private static void OnUpdateRestoreCamFov()
    {
        slowMotionLeaveStateExcTime += Time.unscaledDeltaTime;
    }

    private static void OnFinishRestoreCamFov()
    {
        // A dummy int tween acts as a timer for the rest of the leave time; timeScale stays
        // unchanged until it starts.
        float dTotalTime = SlowMotionUtil.slowMotionLeaveStateTotalTime - slowMotionLeave_RestoreCamFovTotalTime;
        int tmp = 0;
        DOTween.To(() => tmp, x => tmp = x, 1, dTotalTime).SetUpdate(true).SetId(slow_motion_leave_other_id).OnComplete(OnCompleteSlowMotionLeave)
           .OnUpdate(OnSlowMotionLeave_OtherUpdate);
    }

    private static void OnSlowMotionLeave_OtherUpdate()
    {
        slowMotionLeaveStateExcTime += Time.unscaledDeltaTime;
        // Progress over the second segment only. Example: scale 0.2 at half way gives timeScale
        // 0.6, reaching 1 at the end.
        float base1 = slowMotionLeaveStateExcTime - slowMotionLeave_RestoreCamFovTotalTime;
        float base2 = SlowMotionUtil.slowMotionLeaveStateTotalTime - slowMotionLeave_RestoreCamFovTotalTime;
        float per = base1 / base2;
        per = Mathf.Clamp01(per);
        float gameSetTimeScale = GameMainLogic.instance.slowMotionTimeScale;
        Time.timeScale = per * (1 - gameSetTimeScale) + gameSetTimeScale;
    }

    private static void OnCompleteSlowMotionLeave()
    {
        // Ending the leave is the only path here that sets timeScale back to 1.
        slowMotionState = slow_motion_over;

        Time.timeScale = 1;
    }

    public static void UpdateSlowMotionLeave_UpdateCameraRotation(Camera mainCamera)
    {
        TmpObj.transform.position = mainCamera.transform.position;
        TmpObj.transform.LookAt(SceneInitUtil.golfHole, Vector3.up);
        Quaternion end = TmpObj.transform.rotation;
        Quaternion cur = mainCamera.transform.rotation;

        // Leave rotation blends from facing the hole toward the current rotation; the weight
        // starts at 1 - enterPer, so a fully entered effect starts locked on the hole and releases
        // as leave time passes. Quaternion.Lerp clamps the weight to 1.
        float per = slowMotionLeaveStateExcTime / slowMotionLeaveStateTotalTime;
        per = Mathf.Clamp01(per);

        float interPer = Interpolation.linear.apply(per);
        float interPer_1 = 1 - enterPer + interPer;
        Quaternion rot = Quaternion.Lerp(end, cur, interPer_1);
        mainCamera.transform.rotation = rot;
    }

    private static void SetLeaveAnimTotalTime(float cameraCurFov)
    {
        // Leave durations scale with how far enter got. Example: enter cut at 0.5 of 1 s with
        // configured times 0.6 and 1.2 gives 0.3 and 0.6; per is not clamped, so it can slightly
        // exceed 1.
        float per = slowMotionEnterStateExcTime / GameMainLogic.instance.slowMotionEnterTime;
        SlowMotionUtil.slowMotionLeave_RestoreCamFovTotalTime = GameMainLogic.instance.slowMotionLeave_RestoreCamFovTime * per;
        SlowMotionUtil.slowMotionLeaveStateTotalTime = GameMainLogic.instance.slowMotionLeave_TransCamRotTime * per;
    }

    //高尔夫球正在移动期间，执行相应的流程
    public static void Update(Camera mainCamera,Vector3 velocity,Vector3 ballPos)
    {
        // Meant to be called each frame while the ball moves; each state has one update path, and
        // over does nothing.
        if (!IsEnableSlowMotion())
        {
            return;
        }
        switch(SlowMotionUtil.slowMotionState)
        {
            case slow_motion_init:
                {
                    UpdateSlowMotionInit(mainCamera,velocity, ballPos);
                }
                break;
            case slow_motion_enter:
                {
                    UpdateSlowMotionEnter(mainCamera, ballPos);
                }
                break;
            case slow_motion_run:
                {
                    UpdateSlowMotionRun(mainCamera, velocity, ballPos);
                }
                break;
            case slow_motion_leave:
                {
                    UpdateSlowMotionLeave_UpdateCameraRotation(mainCamera);                    
                }
                break;
            case slow_motion_over:
                {

                }
                break;
        }

    }


    //直接进入结束状态
    public static void OnGolfStopedMoved(Camera mainCamera)
    {
        // A ball that stops before slow motion starts goes straight to over; a running effect is
        // wound down through leave; a leave already under way is left to finish.
        if (!IsEnableSlowMotion())
        {
            return;
        }
        switch (SlowMotionUtil.slowMotionState)
        {
            case slow_motion_init:
                {
                    slowMotionState = slow_motion_over;
                }
                break;
            case slow_motion_enter:
                {
                    StopEnterToLeave(mainCamera);
                }
                break;
            case slow_motion_run:
                {
                    LeaveSlowMotion(mainCamera);
                }
                break;
            case slow_motion_leave:
                {
                    
                }
                break;
            case slow_motion_over:
                {
                }
                break;
        }        
    }

    //Enter状态执行的途中，触碰到某种限制使之进入Leave状态
    private static void StopEnterToLeave(Camera mainCamera)
    {
        // Killing the enter tween stops its completion callback from setting the state to run
        // after leave has begun.
        DOTween.Kill(slow_motion_enter_camera_fov_id);
        LeaveSlowMotion(mainCamera);
    }

    //当游戏恢复进行流程，直接进入结束状态
    public static void OnRestoreGameRunning(Camera mainCamera)
    {
        if (!IsEnableSlowMotion())
        {
            return;
        }

        // Kills all three tweens so no callback changes the state afterwards and snaps the field
        // of view back; Time.timeScale is not set here.
        slowMotionState = slow_motion_over;

        DOTween.Kill(slow_motion_enter_camera_fov_id);
        DOTween.Kill(slow_motion_leave_camera_fov_id);
        DOTween.Kill(slow_motion_leave_other_id);

        mainCamera.fieldOfView = cameraOriginFov;        
    }

    public static bool IsEnableSlowMotion()
    {
        // Requires a loaded config with the flag set; every public entry point that changes state
        // checks this first, except EnterSlowMotion.
        if (ConfigInfo.config != null && ConfigInfo.config.EnableSlowMotion)
        {
            return true;
        }
        return false;
    }

}
