/*
 * Records each outgoing request of the current round so that, after a new WebSocket connection,
 * the ones the server has not yet received can be sent again. Each Add_* call updates the
 * OperateStatusLocal snapshot, appends the message to three parallel lists (message, request body,
 * send flag) and queues it for SendMsg. SendMsg sends at most one queued message per 100-unit tick
 * and rebuilds a strike request with the latest strike time. On reconnect, CalculateNeedSendMsg
 * takes the server's last received transaction id, skips everything up to it, thins long runs of
 * adjust messages and refills the send queue from the rest. All state is static and is reset by
 * Init when the contest id or round count changes.
 */
using System;
using com.golf.proto;
using UnityEngine;
using System.Collections.Generic;

public class StrickerOpQueue
{
    /// <summary>
    /// Strike payload of the recorded strike request; null until Add_CCStrickRequest runs, and
    /// whether it is null decides which of the two IsUse checks can pass.
    /// </summary>
    private static CCStrickData strickData;
    private static long originStrickOpTime = 0;
    /// <summary>
    /// The strike time SendMsg writes into the rebuilt strike request; it starts equal to
    /// originStrickOpTime and only UpdateNewStrickOpTime moves it.
    /// </summary>
    private static long newStrickOpTime = 0;
    /// <summary>
    /// Position in msgList of the first message the server has not received; messages before it are
    /// never re-queued.
    /// </summary>
    private static int serverNotProcessMsgIndex = 0;

    /// <summary>
    /// msgList, reqList and realSendFlagList are parallel: AddMsg appends to all three together, so
    /// index i in each refers to the same request, which the compress methods rely on when they
    /// cast reqList[i].
    /// </summary>
    private static BetterList<RenvoRa.RequestMessage> msgList = new BetterList<RenvoRa.RequestMessage>();
    private static BetterList<System.Object> reqList = new BetterList<System.Object>();
    private static BetterList<bool> realSendFlagList = new BetterList<bool>();

    /// <summary>
    /// Drained one message per SendMsg call; CalculateNeedSendMsg rebuilds it from msgList after a
    /// reconnect.
    /// </summary>
    private static Queue<RenvoRa.RequestMessage> finalSendMsgQueue = new Queue<RenvoRa.RequestMessage>();

    public static OperateStatusLocal operateStatusLocal = new OperateStatusLocal();
    /// <summary>
    /// -1 lets the first SendMsg after Init pass the throttle check at once.
    /// </summary>
    private static long lastSendMsgTime = -1;

    private static String initCombContestId = String.Empty;
    /// <summary>
    /// These start values differ from a real contest id and round count, so the first
    /// CheckInitForThisRound for a real round always runs Init.
    /// </summary>
    private static int initRoundCnt = -1;

    public const int enable_compress_adj_landing_point_cnt = 2;//数量大于等于2可压缩
    public const int enable_compress_adj_strick_cnt = 2;
    public const int enable_compress_adj_ball_cnt = 2;
    /// <summary>
    /// Number of equal parts an ignorable span is cut into; one message in the middle of each part
    /// is kept.
    /// </summary>
    public const int compress_total_unit_num = 2;

    /// <summary>
    /// Resets the recorded messages, the send queue, the strike payload, the status snapshot and
    /// the throttle, then remembers which contest and round the data belongs to.
    /// </summary>
    public static void Init(String combContestId, int strickerRoundCnt)
    {
        msgList.Clear();
        reqList.Clear();
        realSendFlagList.Clear();
        finalSendMsgQueue.Clear();
        strickData = null;
        operateStatusLocal = new OperateStatusLocal();
        lastSendMsgTime = -1;

        initCombContestId = combContestId;
        initRoundCnt = strickerRoundCnt;
    }

    //每一小局数据必然会初始化，但可能存在服务器不予校验的情况
    public static void CheckInitForThisRound(String combContestId, int strickerRoundCnt)
    {
        // Only a change of contest id or round count clears the data, so repeated calls within one
        // round keep what was recorded.
        if (!initCombContestId.Equals(combContestId) || initRoundCnt != strickerRoundCnt)
        {
            Init(combContestId, strickerRoundCnt);
        }
    }

    //开球已经发出，且服务器收到的消息没有打包到的消息，且对局开始，且数据本地有启动, 则认为必须要使用本地数据来恢复
    public static bool IsUseLocalStrickDataToStrick(long serverReceiveTransId)
    {
        // Checks run in order and the first failure logs its reason and returns false; this method
        // and IsUseLocalOpToRestore_PrepareStrick differ only in requiring strickData to be set
        // rather than null.
        if (null == ConfigInfo.config)
        {
            Debug.LogError("UseLocalStrickDataToStrick == false,  ConfigInfo.config == null");
            return false;
        }

        if (!ConfigInfo.config.EnableResendOpData)
        {
            Debug.LogError("UseLocalStrickDataToStrick == false,  EnableResendOpData false");
            return false;
        }

        if (!GolfPVPInfo.IsRoundPrepared())
        {
            Debug.LogError("UseLocalStrickDataToStrick == false,  Round Not Prepared");
            return false;
        }

        if (null == strickData)
        {
            Debug.LogError("UseLocalStrickDataToStrick == false,  strickData == null");
            return false;
        }

        if (!IsMsgListContainServerNotReceiveMsg(serverReceiveTransId))
        {
            Debug.LogError("UseLocalStrickDataToStrick == false，  All List Msg Processed");
            return false;
        }

        Debug.LogError("UseLocalStrickDataToStrick == true");
        return true;
    }

    //准备开球已经发出，且服务器收到的消息没有打包到的消息，且对局开始，且数据本地有启动, 则认为必须要使用本地数据来恢复
    public static bool IsUseLocalOpToRestore_PrepareStrick(long serverReceiveTransId)
    {
        if (null == ConfigInfo.config)
        {
            Debug.LogError("UseLocalOpToRestore_PrepareStrick == false,  ConfigInfo.config == null");
            return false;
        }

        if (!ConfigInfo.config.EnableResendOpData)
        {
            Debug.LogError("UseLocalOpToRestore_PrepareStrick == false,  EnableResendOpData false");
            return false;
        }

        if (!GolfPVPInfo.IsRoundPrepared())
        {
            Debug.LogError("UseLocalOpToRestore_PrepareStrick == false,  Round Not Prepared");
            return false;
        }

        // Because this test is the opposite of the one in IsUseLocalStrickDataToStrick, at most
        // one of the two methods returns true for the same state.
        if (null != strickData)
        {
            Debug.LogError("UseLocalOpToRestore_PrepareStrick == false,  strickData != null");
            return false;
        }

        if (!IsMsgListContainServerNotReceiveMsg(serverReceiveTransId))
        {
            Debug.LogError("UseLocalOpToRestore_PrepareStrick == false,  All List Msg Processed");
            return false;
        }

        Debug.LogError("UseLocalOpToRestore_PrepareStrick == true");
        return true;
    }

    private static bool IsMsgListContainServerNotReceiveMsg(long serverReceiveTransId)
    {
        // Only the newest recorded message is compared: with ids 5, 6, 7 and server id 6 the
        // result is true, with server id 7 it is false, and an empty list gives false.
        if (msgList.size > 0)
        {
            if (msgList[msgList.size - 1].transactionId > serverReceiveTransId)
            {
                return true;
            }
        }

        return false;
    }

    public static CCOperateStatus Gen_CCOperateStatus()
    {
        // Builds the protocol status from whatever the latest Add_* calls stored in
        // operateStatusLocal.
        return operateStatusLocal.GenCCOperateStatus();
    }

    #region 各消息操作队列
    public static void Add_CCAdjustLandingPointRequest(RenvoRa.RequestMessage message, CCAdjustLandingPointRequest adjLpReq)
    {
        // A landing point adjustment puts the snapshot in state 1 and keeps the request as the
        // last landing point sent.
        operateStatusLocal.OpState = 1;
        operateStatusLocal.HasLdPosAdjusted = true;
        operateStatusLocal.AdjLp = adjLpReq;
        AddMsg(message, adjLpReq);
        
    }
    public static void Add_CCAdjustBallRequest(RenvoRa.RequestMessage message, CCAdjustBallRequest adjBallReq)
    {
        // Types 0 and 1 mark the ball as being adjusted and type 2 clears the mark; each is still
        // recorded and queued.
        switch (adjBallReq.Type)
        {
            case 0:
                _Add_CCAdjustBallRequest(message, adjBallReq, true);
                break;
            case 1:
                _Add_CCAdjustBallRequest(message, adjBallReq, true);
                break;
            case 2:
                _Add_CCAdjustBallRequest(message, adjBallReq, false);
                break;
            // An unknown type is only logged, so the request is neither recorded nor queued and
            // will not be sent through this class.
            default:
                {
                    Debug.LogError("Add_CCAdjustBallRequest Error = " + adjBallReq.Type);
                    return;
                }
        }
    }

    private static void _Add_CCAdjustBallRequest(RenvoRa.RequestMessage message, CCAdjustBallRequest adjBallReq, bool isBallAdjusting)
    {
        operateStatusLocal.IsBallAdjusting = isBallAdjusting;
        operateStatusLocal.AdjBall = adjBallReq;
        AddMsg(message, adjBallReq);
    }
    public static void Add_CCAdjustStrickRequest(RenvoRa.RequestMessage message, CCAdjustStrickRequest adjStrickReq)
    {
        // Types 1, 2 and 4 set run state 2 and type 3 sets run state 3; any other type is logged
        // and dropped without being queued.
        switch (adjStrickReq.Type)
        {
            case 1:
            case 2:
            case 4:
                _Add_CCAdjustStrickRequest(message, adjStrickReq, 2, 2);
                break;
            case 3:
                _Add_CCAdjustStrickRequest(message, adjStrickReq, 2, 3);
                break;
            default:
                {
                    Debug.LogError("Add_CCAdjustStrickRequest Error = " + adjStrickReq.Type);
                    return;
                }
        }
    }

    private static void _Add_CCAdjustStrickRequest(RenvoRa.RequestMessage message, CCAdjustStrickRequest adjStrickReq, int opState, int runState)
    {
        operateStatusLocal.OpState = opState;
        operateStatusLocal.RunState = runState;
        operateStatusLocal.AdjStrick = adjStrickReq;
        AddMsg(message, adjStrickReq);
    }

    /// <summary>
    /// A Type other than 0 or 1 changes no state and is neither recorded nor queued.
    /// </summary>
    public static void Add_CCChangeViewRequest(RenvoRa.RequestMessage message, CCChangeViewRequest changeViewReq)
    {
        //0 - 进入调整状态.....1小局切换...
        //1 - 离开调整状态
        if (changeViewReq.Type == 0)
        {
            operateStatusLocal.OpState = 1;
            AddMsg(message, changeViewReq);
        }
        else if (changeViewReq.Type == 1)
        {
            operateStatusLocal.OpState = 2;
            operateStatusLocal.RunState = 1;
            AddMsg(message, changeViewReq);
        }
    }

    /// <summary>
    /// Appends to every parallel list and the send queue in one step so their indexes stay aligned;
    /// the flag starts true so the message is sent unless later compressed.
    /// </summary>
    private static void AddMsg(RenvoRa.RequestMessage message, System.Object req)
    {
        msgList.Add(message);
        reqList.Add(req);
        realSendFlagList.Add(true);
        finalSendMsgQueue.Enqueue(message);
    }

    public static void Add_CCStrickRequest(RenvoRa.RequestMessage message, CCStrickRequest strickReq)
    {
        // The strike payload and time are kept so SendMsg can rebuild the request; resetting
        // newStrickOpTime means a new strike starts from its own time.
        operateStatusLocal.OpState = 3;
        strickData = strickReq.StrickData;
        originStrickOpTime = strickReq.Time;
        newStrickOpTime = originStrickOpTime;

        AddMsg(message, strickReq);
    }

    public static void Add_CCChatRequest(RenvoRa.RequestMessage message, CCChatRequest chatReq)
    {
        AddMsg(message, chatReq);
    }
    #endregion

    /// <summary>
    /// The message goes to the send queue only, not to msgList, so it is not resent after a
    /// reconnect and is dropped when CalculateNeedSendMsg clears the queue.
    /// </summary>
    public static void Direct_Add_Msg_ToFinalSendMsgQueue(RenvoRa.RequestMessage message)
    {
        finalSendMsgQueue.Enqueue(message);
    }

    //服务器side的提醒才去强制更新开球时间，理论上不存在这样的case
    public static void ForceChangeStrickOpTime()
    {
        // Moves the stored strike time forward to the current round time, never below the
        // original.
        UpdateNewStrickOpTime();
    }

    //每次新建WebSocket成功后，均会调用一次
    public static void CalculateNeedSendMsg(long serverReceiveTransId)
    {
        // The old queue is emptied first, including chat messages; any chat recorded in msgList
        // after the server's position is queued again by GenFinalSendMsgQueue.
        StopSendMsg(false);

        // Flags must be reset before compression because the previous reconnect may have left some
        // set to false.
        DefaultSetAllMsgNeedSend();
        // serverNotProcessMsgIndex must be set before compression and queue building, since both
        // start from it.
        FindMsgIndex_FirstServerNotProcessed(serverReceiveTransId);
        IgnoreServerProcessedMsg();

        CompressSomeNotImportantData();

        // Only messages from serverNotProcessMsgIndex onward whose flag is still true are queued,
        // in their recorded order.
        GenFinalSendMsgQueue();
    }

    private static void DefaultSetAllMsgNeedSend()
    {
        // Rebuilt to exactly msgList.size entries so every index used later is valid.
        realSendFlagList.Clear();
        for (int i = 0; i < msgList.size; i++)
        {
            realSendFlagList.Add(true);
        }
    }

    private static void UpdateNewStrickOpTime()
    {
        // Example: original time 5000 and round time 4200 keep 5000; round time 7300 gives 7300.
        newStrickOpTime = GolfPVPInfo.GetPVPRoundPastTime();
        if (newStrickOpTime < originStrickOpTime)
        {
            newStrickOpTime = originStrickOpTime;
        }

        Debug.LogError("originStrickOpTime=" + originStrickOpTime + " , newStrickOpTime = " + newStrickOpTime);
    }

    private static void CompressSomeNotImportantData()
    {
        if (null != ConfigInfo.config)
        {
            // Each kind runs as its own pass, so a run of one kind is thinned independently of
            // runs of the other kinds.
            if (ConfigInfo.config.EnableCompressOpData)
            {
                Compress_Data_With_Max_Do_Time(Compress_Adjust_Landing_Point);
                Compress_Data_With_Max_Do_Time(Compress_Adjust_Strick);
                Compress_Data_With_Max_Do_Time(Compress_Adjust_Ball);
            }
        }
    }

    /// <summary>
    /// Takes the index to start searching from and returns where the next search should start; a
    /// result of msgList.size or more means nothing is left.
    /// </summary>
    public delegate int CompressData(int startFindIndex);

    private static void Compress_Data_With_Max_Do_Time(CompressData CompressCallBack)
    {
        int startFindIndex = serverNotProcessMsgIndex;
        // At most 10 runs of one kind are thinned per reconnect; each pass starts just after the
        // run the previous pass found.
        for (int i = 0; i < 10; i++)
        {
            startFindIndex = CompressCallBack(startFindIndex);

            if (startFindIndex >= msgList.size)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Receives the span between the first and last message of a run; both ends of the run are
    /// always kept. Example: run at 3..10 gives span 4..9, count 6, part size 3; part 4..6 keeps 5
    /// and part 7..9 keeps 8, so 3, 5, 8 and 10 are sent. With span 4..8 the parts are 4..5 and
    /// 6..8, keeping 4 and 7.
    /// </summary>
    private static void CompressUnitData(int compressEnableCnt, int ignoreAbleStartIndex, int ignoreAbleEndIndex)
    {
        int totalUnitNum = compress_total_unit_num;
        int ignoreAbleCnt = ignoreAbleEndIndex - ignoreAbleStartIndex + 1;
        // The span needs at least two messages, so a run needs at least four; runs of one or two
        // give a count of -1 or 0 and are left whole.
        if (ignoreAbleCnt >= compressEnableCnt  &&  ignoreAbleCnt >= totalUnitNum)
        {
            int eachNum = ignoreAbleCnt / totalUnitNum;
            for (int i = 0; i < totalUnitNum; i++)
            {
                int unitStartIndex = ignoreAbleStartIndex + eachNum * i;
                int unitEndIndex = unitStartIndex + eachNum - 1;
                // The last part absorbs the remainder of the integer division so no message at the
                // end of the span is skipped.
                if (i == totalUnitNum - 1)
                {
                    unitEndIndex = ignoreAbleEndIndex;
                }

                int midCompressIndex = (unitStartIndex + unitEndIndex) / 2 ;

                // When the middle equals the part's start this range is reversed and
                // SetIgnoreRangeForMsg does nothing, leaving only the other side ignored.
                SetIgnoreRangeForMsg(unitStartIndex, midCompressIndex-1);
                SetIgnoreRangeForMsg(midCompressIndex+1, unitEndIndex);
            }
        }
    }

    private static int Compress_Adjust_Landing_Point(int findStartIndex)
    {
        int firstAdjLaning = -1;
        int lastAdjLaning = -1;
        // Finds the first landing point adjustment at or after the start index.
        for (int i = findStartIndex; i < msgList.size; i++)
        {
            RenvoRa.RequestMessage msg = msgList[i];
            if (msg.msgCode == RenvoRa.MessageCode.CC_ADJUST_LANDING_POINT_REQUEST)
            {
                firstAdjLaning = i;
                break;
            }
        }

        if (firstAdjLaning != -1)
        {
            lastAdjLaning = firstAdjLaning;
            // The run continues only over consecutive landing point adjustments; any other message
            // ends it.
            for (int i = firstAdjLaning; i < msgList.size; i++)
            {
                RenvoRa.RequestMessage msg = msgList[i];
                if (msg.msgCode == RenvoRa.MessageCode.CC_ADJUST_LANDING_POINT_REQUEST)
                {
                    lastAdjLaning = i;
                }
                else
                {
                    break;
                }
            }
        }

        if (firstAdjLaning != -1 && lastAdjLaning != -1)
        {
            int ignoreStartIndex = firstAdjLaning+1;
            int ignoreFinishIndex = lastAdjLaning-1;

            CompressUnitData(enable_compress_adj_landing_point_cnt, ignoreStartIndex, ignoreFinishIndex);
        }

        // If no run was found the search ends by returning msgList.size, which stops the loop in
        // Compress_Data_With_Max_Do_Time.
        if (firstAdjLaning != -1 && lastAdjLaning != -1)
        {
            findStartIndex = lastAdjLaning + 1;
        }
        else
        {
            findStartIndex = msgList.size;
        }

        return findStartIndex;
    }

    /// <summary>
    /// Same search as the landing point version, but only adjust requests of Type 2 count, and an
    /// adjust request of another type also ends the run.
    /// </summary>
    private static int Compress_Adjust_Strick(int findStartIndex)
    {
        int firstAdjStrick = -1;
        int lastAdjStrick = -1;
        for (int i = findStartIndex; i < msgList.size; i++)
        {
            RenvoRa.RequestMessage msg = msgList[i];
            if (msg.msgCode == RenvoRa.MessageCode.CC_ADJUST_STRICK_REQUEST)
            {
                // The cast is valid because AddMsg stores the matching request body at the same
                // index as the message.
                CCAdjustStrickRequest req = (CCAdjustStrickRequest)reqList[i];
                if (req.Type == 2)
                {
                    firstAdjStrick = i;
                    break;
                }
            }
        }

        if (firstAdjStrick != -1)
        {
            lastAdjStrick = firstAdjStrick;
            for (int i = firstAdjStrick; i < msgList.size; i++)
            {
                RenvoRa.RequestMessage msg = msgList[i];
                if (msg.msgCode == RenvoRa.MessageCode.CC_ADJUST_STRICK_REQUEST)
                {
                    CCAdjustStrickRequest req = (CCAdjustStrickRequest)reqList[i];
                    if (req.Type == 2)
                    {
                        lastAdjStrick = i;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
        }

        if (firstAdjStrick != -1 && lastAdjStrick != -1)
        {
            int ignoreStartIndex = firstAdjStrick+1;
            int ignoreFinishIndex = lastAdjStrick-1;

            CompressUnitData(enable_compress_adj_strick_cnt, ignoreStartIndex, ignoreFinishIndex);
        }

        if (firstAdjStrick != -1 && lastAdjStrick != -1)
        {
            findStartIndex = lastAdjStrick + 1;
        }
        else
        {
            findStartIndex = msgList.size;
        }

        return findStartIndex;
    }

    /// <summary>
    /// Same search again for ball adjustments, where only Type 1 belongs to a run.
    /// </summary>
    private static int Compress_Adjust_Ball(int findStartIndex)
    {
        int firstAdjBall = -1;
        int lastAdjBall = -1;
        for (int i = findStartIndex; i < msgList.size; i++)
        {
            RenvoRa.RequestMessage msg = msgList[i];
            if (msg.msgCode == RenvoRa.MessageCode.CC_ADJUST_BALL_REQUEST)
            {
                CCAdjustBallRequest req = (CCAdjustBallRequest)reqList[i];
                if (req.Type == 1)//滚种
                {
                    firstAdjBall = i;
                    break;
                }
            }
        }

        if (firstAdjBall != -1)
        {
            lastAdjBall = firstAdjBall;
            for (int i = firstAdjBall; i < msgList.size; i++)
            {
                RenvoRa.RequestMessage msg = msgList[i];
                if (msg.msgCode == RenvoRa.MessageCode.CC_ADJUST_BALL_REQUEST)
                {
                    CCAdjustBallRequest req = (CCAdjustBallRequest)reqList[i];
                    if (req.Type == 1)
                    {
                        lastAdjBall = i;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
        }

        if (firstAdjBall != -1 && lastAdjBall != -1)
        {
            int ignoreStartIndex = firstAdjBall+1;
            int ignoreFinishIndex = lastAdjBall-1;

            CompressUnitData(enable_compress_adj_ball_cnt, ignoreStartIndex, ignoreFinishIndex);
        }

        if (firstAdjBall != -1 && lastAdjBall != -1)
        {
            findStartIndex = lastAdjBall + 1;
        }
        else
        {
            findStartIndex = msgList.size;
        }

        return findStartIndex;
    }

    private static void SetIgnoreRangeForMsg(int stIndex, int endIndex)
    {
        // Reversed or out-of-range spans are ignored, which CompressUnitData and
        // IgnoreServerProcessedMsg rely on for short or empty ranges.
        if (stIndex <= endIndex  &&  stIndex >= 0 &&  endIndex < realSendFlagList.size)
        {
            for (int i = stIndex; i <= endIndex; i++)
            {
                realSendFlagList[i] = false;
            }
        }
    }

    public static void StopSendMsg(bool isSaveChatMsg)
    {
        // With true only chat messages stay queued, in their original order; with false the whole
        // queue is emptied.
        if (isSaveChatMsg)
        {
            var tmpQueueArray = finalSendMsgQueue.ToArray();
            finalSendMsgQueue.Clear();

            for (int i = 0; i < tmpQueueArray.Length; i++)
            {
                RenvoRa.RequestMessage msg = tmpQueueArray[i];
                if (msg.msgCode == RenvoRa.MessageCode.CC_CHAT_REQUEST)
                {
                    finalSendMsgQueue.Enqueue(msg);
                }
            }
        }
        else
        {
            finalSendMsgQueue.Clear();
        }
    }

    //允许中断发送(TJB开灯塔)，因此发送是有时间间隔的，且保留主动清除发送队列的方法(比如退出PVP，ViewManager.ClearAllViewExceptChatViewWithoutFlush)
    public static void SendMsg()
    {
        long curTime = MyTimeUtil.CurrentTimeMillis();
        // Sends at most one message per 100 units of the MyTimeUtil clock; the time is updated
        // even when the queue is empty.
        if (curTime - lastSendMsgTime < 100)
        {
            return;
        }
        lastSendMsgTime = curTime;

        if (finalSendMsgQueue.Count > 0)
        {
            RenvoRa.RequestMessage dequeueMsg = finalSendMsgQueue.Dequeue();

            // A strike request is not sent as stored but rebuilt from the player's account id,
            // newStrickOpTime and the saved strike payload, so a resent strike carries the updated
            // time.
            if (dequeueMsg.msgCode == RenvoRa.MessageCode.CC_STRICK_REQUEST)
            {
                String uid = GameData.Instance().playerData.account.id;

                CCStrickRequest req = CCStrickRequest.CreateBuilder()
                    .SetId(uid)
                    .SetTime(newStrickOpTime)
                    .SetStrickData(strickData)
                    .SetIsRobot(false)
                    .Build();

                NetMgr.Instance().Request(RenvoRa.MessageCode.CC_STRICK_REQUEST, req.ToByteArray(), NetMgr.INVALID_MESSAGE_INDEX);
            }
            else
            {
                // Every other message is sent exactly as recorded.
                NetMgr.Instance().Request(dequeueMsg);
            }
        }
    }

    private static void FindMsgIndex_FirstServerNotProcessed(long serverReceiveTransId)
    {
        // An id of 0 means every recorded message is treated as not received.
        if (serverReceiveTransId == 0)
        {
            serverNotProcessMsgIndex = 0;
        }
        else
        {
            bool hasFound = false;
            for (int i = 0; i < msgList.size; i++)
            {
                // The first message whose transaction id exceeds the server's id marks where
                // resending starts; for ids 5, 6, 7 and server id 6 the index is 2.
                if (serverReceiveTransId < msgList[i].transactionId)
                {
                    hasFound = true;
                    serverNotProcessMsgIndex = i;
                    break;
                }
            }

            // If the server has every message the index is msgList.size, so nothing is queued.
            if (!hasFound)
            {
                serverNotProcessMsgIndex = msgList.size;
            }
        }
    }

    private static void IgnoreServerProcessedMsg()
    {
        // Marks every message before serverNotProcessMsgIndex as not sent, capped at the last list
        // index.
        if (serverNotProcessMsgIndex > 0 && msgList.size > 0)
        {
            int minIndex = Mathf.Min(serverNotProcessMsgIndex-1, msgList.size-1);
            SetIgnoreRangeForMsg(0, minIndex);
        }
    }

    private static void GenFinalSendMsgQueue()
    {
        // The queue is rebuilt from scratch, so anything queued only through
        // Direct_Add_Msg_ToFinalSendMsgQueue is not kept.
        finalSendMsgQueue.Clear();
        for (int i = serverNotProcessMsgIndex; i < msgList.size; i++)
        {
            if (realSendFlagList[i])
            {
                finalSendMsgQueue.Enqueue(msgList[i]);
            }
        }
    }

    private static void Print_FinalSendMsgQueue()
    {
        Debug.LogError("==================Print_FinalSendMsgQueue==================");
        // ToArray copies the queue so it can be listed without dequeuing.
        var tmpQueueArray = finalSendMsgQueue.ToArray();
        for (int i = 0; i < tmpQueueArray.Length; i++)
        {
            RenvoRa.RequestMessage msg = tmpQueueArray[i];
            Debug.LogError(i + " = " + PrintUtil.GetMsgDesc(msg));
        }
        Debug.LogError("=================================================================");
    }

    public static void PrintCompressedData()
    {
        Debug.LogError("===========PrintCompressedData============");

        for (int i = 0; i < msgList.size; i++)
        {
            RenvoRa.RequestMessage msg = msgList[i];
            bool isSend = realSendFlagList[i];
            Debug.LogError(i + " = " + PrintUtil.GetMsgDesc(msg) + " == " + isSend);
        }

        int compressedNum = 0;
        // Only flags from serverNotProcessMsgIndex on are counted. Example: 12 messages, index 2
        // and 4 ignored flags give originNeedSend 10 and realSend 6, the length of the rebuilt
        // queue.
        for (int i = serverNotProcessMsgIndex; i < realSendFlagList.size; i++)
        {
            if (!realSendFlagList[i])
            {
                compressedNum++;
            }
        }

        int originNeedSend = 0;
        if (serverNotProcessMsgIndex < realSendFlagList.size)
        {
            originNeedSend = realSendFlagList.size - serverNotProcessMsgIndex;
        }
        Debug.LogError("originNeedSend = " + originNeedSend + " ,  realSend = " + (originNeedSend - compressedNum));
        Debug.LogError("=================================================================");
    }
}

/// <summary>
/// Holds the latest local view of the player's operation, filled by the Add_* methods of
/// StrickerOpQueue and turned into a protocol message on request.
/// </summary>
public class OperateStatusLocal
{
    public int OpState = 0;//state - 0 .. 1 .. 2 .. 3
    public bool HasLdPosAdjusted = false;

    public int RunState = 1;
    public bool IsBallAdjusting = false;

    /// <summary>
    /// The adjust requests start as empty built messages, so GenCCOperateStatus can set them before
    /// any adjustment has been recorded.
    /// </summary>
    public CCAdjustLandingPointRequest AdjLp = CCAdjustLandingPointRequest.CreateBuilder().Build();
    public CCAdjustBallRequest AdjBall = CCAdjustBallRequest.CreateBuilder().Build();
    public CCAdjustStrickRequest AdjStrick = CCAdjustStrickRequest.CreateBuilder().Build();


    public CCOperateStatus GenCCOperateStatus()
    {
        // Copies the current fields into a new CCOperateStatus; later changes to the fields do not
        // alter a status already built.
        CCOperateStatus status = CCOperateStatus.CreateBuilder()
            .SetOpState(OpState)
            .SetRunState(RunState)
            .SetHasLdPosAdjusted(HasLdPosAdjusted)
            .SetAdjLp(AdjLp)
            .SetIsBallAdjusting(IsBallAdjusting)
            .SetAdjBall(AdjBall)
            .SetAdjStrick(AdjStrick)
            .Build();

        return status;
    }
}
