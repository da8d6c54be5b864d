/*
 * Decides whether the golf operation currently reported by GolfStrickInfo is allowed in the
 * current stroke-preparation sub-state. IsValid picks one of three per-stage checkers. Each
 * checker reads the operation type and answers with a fixed yes or no for that type. For
 * adjust_strike in the swing and putter stages, the answer also depends on the touch sub-state and
 * GolfStrickInfo's touch type, through CheckAdjustStrick. Any sub-state or operation type that is
 * not listed falls through to false.
 */
using UnityEngine;


/// <summary>
/// 手势检查的工具类
/// </summary>
public class OperateCheckerUtil
{
    /// <summary>
    /// Any prepare sub-state other than the three listed returns false. adjustStrickSubState is
    /// only consulted in the swing and putter stages.
    /// </summary>
    public static bool IsValid(GameMainLogic.PrepareStrickSubState prepareStrickSubState,
                        GameMainLogic.AdjustStrickTouchState adjustStrickSubState)
    {
        switch(prepareStrickSubState)
        {          
            case GameMainLogic.PrepareStrickSubState.adjust_landing_point:
                return CheckOperate_adjust_landing_point();
          
            case GameMainLogic.PrepareStrickSubState.adjust_swing_golf:
                return CheckOperate_adjust_swing_golf(adjustStrickSubState);

            case GameMainLogic.PrepareStrickSubState.adjust_putter_golf:
                return CheckOperate_adjust_putter_golf(adjustStrickSubState);         
        }

        return false;
    }


    /// <summary>
    /// In the landing-point stage, the target, ball, club suit and hit point can be set, but
    /// adjust_strike, swing and putter are rejected.
    /// </summary>
    static bool CheckOperate_adjust_landing_point()
    {
        GolfStrickInfo.OperationType opreationType = GolfStrickInfo.GetOperationType();
        switch(opreationType)
        {
            // 目标点设置
            case GolfStrickInfo.OperationType.adjust_landing_point:
                return true;

            // 三种落点下的视角转换
            case GolfStrickInfo.OperationType.change_view:
                var req = GolfStrickInfo.GetPVPChangeViewReq();
                // Here change_view passes only when the request is not the hit-to-sky view. The
                // swing checker inverts this test, so the sky view is accepted only while
                // adjusting a swing.
                if (GolfStrickInfo.IsHitToSkyView(req))
                    return false;
                else 
                    return true;
      
            // 调整失真
            case GolfStrickInfo.OperationType.adjust_strike:
                return false;

            // 挥杆
            case GolfStrickInfo.OperationType.swing:
                return false;

            // 推杆
            case GolfStrickInfo.OperationType.putter:
                return false;

            // 选择球
            case GolfStrickInfo.OperationType.select_ball:
                return true;

            // 选球杆套
            case GolfStrickInfo.OperationType.select_club_suit:
                return true;

            // 调整击打点
            case GolfStrickInfo.OperationType.adjust_hit_point:
                return true;

        }

        return false;
    }


    /// <summary>
    /// In the swing stage, swing, select_ball and hit-point changes pass. The landing point, club
    /// suit and putter are rejected. adjust_strike is decided by the touch check.
    /// </summary>
    static bool CheckOperate_adjust_swing_golf(GameMainLogic.AdjustStrickTouchState adjustSwingSubState)
    {
        GolfStrickInfo.OperationType opreationType = GolfStrickInfo.GetOperationType();
        switch(opreationType)
        {
            // 目标点设置
            case GolfStrickInfo.OperationType.adjust_landing_point:
                return false;

            // 三种落点下的视角转换
            case GolfStrickInfo.OperationType.change_view:
                var req = GolfStrickInfo.GetPVPChangeViewReq();
                if (GolfStrickInfo.IsHitToSkyView(req))
                    return true;
                else 
                    return false;
            
            // 调整失真
            case GolfStrickInfo.OperationType.adjust_strike:
                // The touch type is read only for adjust_strike, because only CheckAdjustStrick
                // uses it.
                int touchType = GolfStrickInfo.GetTouchType();
                return CheckAdjustStrick(adjustSwingSubState, touchType);

            // 挥杆
            case GolfStrickInfo.OperationType.swing:
                return true;

            // 推杆
            case GolfStrickInfo.OperationType.putter:
                return false;

            // 选择球
            case GolfStrickInfo.OperationType.select_ball:
                return true;

            // 选球杆套
            case GolfStrickInfo.OperationType.select_club_suit:
                return false;

            // 调整击打点
            case GolfStrickInfo.OperationType.adjust_hit_point:
                return true;

        }

        return false;
    }



    /// <summary>
    /// In the putter stage, only putter and select_ball pass unconditionally. adjust_strike passes
    /// when the touch check allows it. change_view is rejected whatever view is requested.
    /// </summary>
    static bool CheckOperate_adjust_putter_golf(GameMainLogic.AdjustStrickTouchState adjustPutterSubState)
    {
        GolfStrickInfo.OperationType opreationType = GolfStrickInfo.GetOperationType();
        switch(opreationType)
        {
            // 目标点设置
            case GolfStrickInfo.OperationType.adjust_landing_point:
                return false;

            // 三种落点下的视角转换
            case GolfStrickInfo.OperationType.change_view:
                return false;
            
            // 调整失真
            case GolfStrickInfo.OperationType.adjust_strike:
                int touchType = GolfStrickInfo.GetTouchType();
                return CheckAdjustStrick(adjustPutterSubState, touchType);

            // 挥杆
            case GolfStrickInfo.OperationType.swing:
                return false;

            // 推杆
            case GolfStrickInfo.OperationType.putter:
                return true;

            // 选择球
            case GolfStrickInfo.OperationType.select_ball:
                return true;

            // 选球杆套
            case GolfStrickInfo.OperationType.select_club_suit:
                return false;

            // 调整击打点
            case GolfStrickInfo.OperationType.adjust_hit_point:
                return false;

        }

        return false;
    }


    /// <summary>
    /// Accepts touch type 1 only when no touch is in progress, and types 2, 3 or 4 only in the down
    /// or drag state. For example, state none with type 2 fails the first test, breaks out and
    /// returns false. State down with type 1 matches no inner case and also returns false.
    /// </summary>
    static bool CheckAdjustStrick(GameMainLogic.AdjustStrickTouchState adjustStrickSubState, int touchType)
    {
        switch(adjustStrickSubState)
        {
            // 无手势
            case GameMainLogic.AdjustStrickTouchState.none:
                if (touchType == 1)
                    return true;
                
            // Breaking here, rather than returning, sends a failed none check to the shared false
            // at the end.
            break;

            // down手势
            case GameMainLogic.AdjustStrickTouchState.down:
                switch(touchType)
                {
                    case 2:
                        return true;
                    case 4:
                        return true;
                    case 3:
                        return true;
                }
            break;

            // drag手势
            case GameMainLogic.AdjustStrickTouchState.drag:
                switch(touchType)
                {
                    case 2:
                        return true;
                    case 4:
                        return true;
                    case 3:
                        return true;
                }
            break;
        }

        return false;
    }
}
