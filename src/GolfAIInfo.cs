/*
 * Keeps the robot opponent's operation response for the current round in static fields shared by
 * every caller. InitWithRoundBegin clears that response and the chat replay position.
 * SyncGetRobotOperateResp stores only a successful response, prepares the stroke and move replay
 * data, and records when it arrived. During play, GetReplayChat hands out the opponent's chats one
 * at a time once their timestamps are reached. GetStrickData returns the stroke data only when its
 * state is 0.
 */
using UnityEngine;
using com.golf.proto;

public class GolfAIInfo
{
    static int replayChatIndex = 0;
    static public float replayGetChatTime = 0.0f;
    static public long getAIOperateTime = 0;

    static CCGetRobotOperateResponse robotOperateResp = null;

    static public void InitWithRoundBegin()
    {
        robotOperateResp = null;
        replayChatIndex = 0;
        replayGetChatTime = 0.0f;
    }
    static public bool HasGetRobotOperateResp()
    {
        if (robotOperateResp != null)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// A state of 0 is the only case the code treats as carrying stroke data.
    /// </summary>
    static public bool IsAIStrickDataValid()
    {
        return (robotOperateResp != null) && (robotOperateResp.Data.Strick.State == 0);
    }
    /// <summary>
    /// The field must be assigned before CalculateAIReplayOperateData, which reads it. A failed
    /// response leaves any earlier response in place.
    /// </summary>
    static public void SyncGetRobotOperateResp(CCGetRobotOperateResponse resp)
    {
        if (resp.Result == ResultCode.ok)
        {
            robotOperateResp = resp;
            CalculateAIReplayOperateData();
            replayChatIndex = 0;
            replayGetChatTime = 0.0f;
            getAIOperateTime = MyTimeUtil.CurrentTimeMillis();
        }
        else
        {
        }
    }

    /// <summary>
    /// Returns at most one chat per call, in list order. For example, with chat times 1000 and
    /// 3000, a call at 2000 returns the first chat, a second call at 2000 returns null, and a call
    /// at 3000 returns the second.
    /// </summary>
    static public CCChatRequest GetReplayChat(long roundPastTime)
    {
        CCChatRequest chat = null;
        if (robotOperateResp != null)
        {
            CCOpreateChat chats = robotOperateResp.Data.Chats;
            if (replayChatIndex < chats.OppoChatsList.Count)
            {
                CCChatRequest oppoChat = chats.OppoChatsList[replayChatIndex];
                if (roundPastTime >= oppoChat.Time)
                {
                    chat = oppoChat;
                    replayChatIndex++;
                }
            }
        }
        return chat;
    }

    /// <summary>
    /// Expects robotOperateResp to be set already. When there is no stroke data, the stroke and
    /// move info are reset instead of replayed.
    /// </summary>
    static public void CalculateAIReplayOperateData()
    {
        CCOperateData operateData = robotOperateResp.Data;
        if (operateData.Strick.State == 0)
        {
            UnityEngine.Debug.LogError("CalculateAIReplayOperateData Has StrickData");
            GolfStrickInfo.CalculateReplayOperateData(operateData);
            GolfMoveInfo.CalculateReplayOperateData(operateData);
        }
        else
        {
            UnityEngine.Debug.LogError("CalculateAIReplayOperateData No StrickData");
            GolfStrickInfo.InitWithRoundBegin();
            GolfMoveInfo.InitWithRoundBegin();
        }
    }

    static public void UpdateReplayChat(long roundPastTime)
    {
    }

    static public com.golf.proto.CCStrickData GetStrickData()
    {
        if (HasGetRobotOperateResp())
        {
            CCOperateData operateData = robotOperateResp.Data;
            if (operateData.Strick.State == 0)
            {
                return operateData.Strick.Strick.StrickData;
            }
        }
        return null;
    }
    
}
