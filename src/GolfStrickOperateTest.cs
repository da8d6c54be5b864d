/*
 * Builds fixed protobuf-style request and response messages for testing in-game golf operations.
 * Each follows the builder pattern: CreateBuilder, a chain of setters, then Build. Every message
 * is stamped with the caller's roundPastTime through SetTime. Vectors are converted to the
 * message's long-based vector types through SendMsgHandle before being set.
 */
using com.golf.proto;
using UnityEngine;

public class GolfStrickOperateTest
{
    /// <summary>
    /// 调整落点消息
    /// </summary>
    public static CCAdjustLandingPointRequest GetAdjustLandingPointReq(long roundPastTime)
    {
        // The landing point is the origin and the camera sits 10 units up on the y axis. The
        // rotation's four components are all zero.
        CCVec3FloatToLong landingPos = SendMsgHandle.GetCCVec3FloatToLong(Vector3.zero);
        CCVec3FloatToLong cameraPos = SendMsgHandle.GetCCVec3FloatToLong(new Vector3(0, 10, 0));
        CCVec4FloatToLong cameraRot = SendMsgHandle.GetCCVec4FloatToLong(new Vector4(0, 0, 0, 0));

        CCAdjustLandingPointRequest request = CCAdjustLandingPointRequest.CreateBuilder()
            .SetTime(roundPastTime)
            .SetLandingPos(landingPos)
            .SetCameraPos(cameraPos)
            .SetCameraRot(cameraRot)
            .Build();
        return request;
    }

    /// <summary>
    /// 改变视角
    /// </summary>
    public static CCChangeViewRequest GetChangeViewReq(long roundPastTime, int type)
    {
        CCChangeViewRequest req = CCChangeViewRequest.CreateBuilder()
             .SetTime(roundPastTime)
             .SetType(type)
             .Build();
        return req;
    }

    /// <summary>
    /// 调整击球
    /// </summary>
    public static CCAdjustStrickRequest GetAdjustStrickReq(long roundPastTime, int type, Vector3 pos)
    {
        // Only the UI position is taken from the caller, converted through GetCCVec3FloatToLong.
        CCAdjustStrickRequest req = CCAdjustStrickRequest.CreateBuilder()
            .SetTime(roundPastTime)
            .SetType(type)
            .SetUiPos(SendMsgHandle.GetCCVec3FloatToLong(pos))
            .Build();
        return req;
    }

    /// <summary>
    /// 挥杆
    /// </summary>
    /// <param name="roundPastTime"></param>
    /// <returns></returns>
    public static CCStrickRequest GetStrickReq(long roundPastTime, int strickType)
    {
        // The strike type goes into a nested CCStrickData, which is then attached to the request.
        CCStrickData strickData = CCStrickData.CreateBuilder()
            .SetType(strickType)
            .Build();
        CCStrickRequest req = CCStrickRequest.CreateBuilder()
            .SetTime(roundPastTime)
            .SetStrickData(strickData)
             .Build();
        return req;
    }

    public static CCAdjustBallRequest GetAdjustHitPoint(long roundPastTime, int type)
    {
        CCAdjustBallRequest req = CCAdjustBallRequest.CreateBuilder()
            .SetTime(roundPastTime)
            .SetType(type)
            .SetHitPoint(SendMsgHandle.GetCCVec3FloatToLong(Vector3.zero))
            .Build();
        return req;
    }

    public static CCPvpSelectBallResponse GetPvpSelectBallResp(long roundPastTime, int ballId, int ballState)
    {
        // Builds a select-ball request and a state entry that share the same ballId. Both are then
        // wrapped in one PvP response.
        CCSelectBallRequest req = CCSelectBallRequest.CreateBuilder()
            .SetTime(roundPastTime)
            .SetBallId(ballId)
            .Build();

        CCSelectBallState state = CCSelectBallState.CreateBuilder()
            .SetId(ballId)
            .SetState(ballState)
            .Build();

        CCPvpSelectBallResponse resp = CCPvpSelectBallResponse.CreateBuilder()
            .SetRequest(req)
            .SetSelectBallState(state)
            .Build();

        return resp;
    }

    public static CCSelectBallRequest GetSelectBallReq(long roundPastTime, int ballId)
    {
        CCSelectBallRequest req = CCSelectBallRequest.CreateBuilder()
            .SetTime(roundPastTime)
            .SetBallId(ballId)
            .Build();

        return req;
    }

    public static CCPvpSelectClubSuitInGameResponse GetPvpSelectClubSuitInGameResponse()
    {
        // Returns a response with no fields set.
        return CCPvpSelectClubSuitInGameResponse.CreateBuilder()
            .Build();
    }

    public static CCSelectClubSuitInGameRequest GetSelectClubSuitInGameRequest(long roundPastTime)
    {
        return CCSelectClubSuitInGameRequest.CreateBuilder()
            .SetTime(roundPastTime)
            .SetSuitId(1)
            .Build();
    }

}
