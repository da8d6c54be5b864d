/*
 * Routes incoming responses and expired requests to game code, as an INetMessageCallback. The
 * constructor fills two tables: response handlers keyed by response code, and time-out handlers
 * keyed by the response code a request expected. HandleMessage first removes the matching waiting
 * request from NetMgr and passes it to the handler, so the handler can read the original request
 * or its callback. OnTimeOut maps a request code to its response code before the lookup. A few
 * handlers are local methods that set NetSM states, store account data or open windows.
 */
using System;
using System.Collections.Generic;
using com.golf.proto;
using RenvoRa;
using UnityEngine;

/// <summary>
/// Hands each response to the code that reads it and each unanswered request to its time-out
/// handler: one line per code in the constructor.
/// </summary>
public class RecMsgHandle : INetMessageCallback
{
    /// <summary>
    /// Every response handler gets the raw message and the waiting request it answers, which may be
    /// null, as several handlers check.
    /// </summary>
    private delegate void Handler(NetMessage msg, WaittingResponseMessage waitting);

    /// <summary>
    /// Used to take waiting requests and to hold the heartbeat tracker that Handle_Login replaces.
    /// </summary>
    private NetMgr m_NetMgr;
    /// <summary>
    /// Response code to handler, one entry per code; Add is called only from the constructor.
    /// </summary>
    private Dictionary<int, Handler> m_Handlers = new Dictionary<int, Handler>();
    /// <summary>
    /// Keyed by the response code a timed-out request expected, which OnTimeOut derives as the
    /// request code + 1000.
    /// </summary>
    private Dictionary<int, Action<WaittingResponseMessage>> m_TimeOutHandlers = new Dictionary<int, Action<WaittingResponseMessage>>();

    public RecMsgHandle(NetMgr netMgr)
    {
        m_NetMgr = netMgr;
        Add(MessageCode.cs_check_resource_resp, (m, w) => Handle_CheckResource(CCCheckResourceResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_create_account_resp, (m, w) => Handle_CreateAccount(CCCreateAccountResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_login_resp, (m, w) => Handle_Login(CCLoginResponse.ParseFrom(m.content)));
        // Reads the heartbeat tracker that Handle_Login creates and passes it the response's Time.
        Add(MessageCode.cs_heartbeat_resp, (m, w) => m_NetMgr.netQualityMgrByHeartbeat.OnReceiveHeartbeat(CCHeartbeatResponse.ParseFrom(m.content).Time));
        Add(MessageCode.cs_get_leaderboard_resp, (m, w) => LeaderboardInfo.SyncGetLeaderboardResponse(CCGetLeaderboardResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_get_history_rank_status_resp, (m, w) => Handle_GetHistoryRankStatus(CCGetHistoryRankStatusResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_get_seven_hole_reward_status_resp, (m, w) => SevenHoleInfo.SyncGetSevenHoleRewardStatusResponse(CCGetSevenHoleRewardStatusResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_get_seven_hole_reward_resp, (m, w) => SevenHoleInfo.SyncGetSevenHoleRewardResponse(CCGetSevenHoleRewardResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_pvp_upload_ball_status_resp, (m, w) => GolfMoveInfo.SyncPVPUploadBallStatusResponse(CCPVPUploadBallStatusResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_change_item_resp, (m, w) => ChangeItemInfo.SyncChangeItemResponse(CCChangeItemResponse.ParseFrom(m.content)));
        // The waiting request's callback goes along so the requester hears the result; a response
        // with no waiting entry passes null.
        Add(MessageCode.cs_get_free_bonus_resp, (m, w) => FreeBonusInfo.SyncGetFreeBonusResp(CCGetFreeBonusResponse.ParseFrom(m.content), w == null ? null : w.callBack));
        Add(MessageCode.cs_open_box_resp, (m, w) => BoxInfo.SyncOpenBoxResp(CCOpenBoxResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_buy_item_resp, (m, w) => ShopInfo.SyncBuyItemResp(CCBuyItemResponse.ParseFrom(m.content), w == null ? null : w.callBack));
        Add(MessageCode.cs_get_store_daily_special_resp, (m, w) => ShopInfo.SyncGetDailySpecialResp(CCGetStoreDailySpecialResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_pvp_ball_stop_move_resp, (m, w) => GolfMoveInfo.SyncPVPBallStopMoveResponse(CCPVPBallStopMoveResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_get_robot_operate_resp, (m, w) => GolfAIInfo.SyncGetRobotOperateResp(CCGetRobotOperateResponse.ParseFrom(m.content)));
        // This handler needs the waiting request itself, not only its callback, to recover the
        // request that was sent.
        Add(MessageCode.cs_select_club_suit_in_game_resp, (m, w) => Handle_SelectClubSuitInGame(w, CCSelectClubSuitInGameResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_get_contest_record_resp, (m, w) => GolfReplayInfo.SyncGetContestRecordResp(CCGetContestRecordResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_get_replay_data_resp, (m, w) => GolfReplayInfo.SyncGetReplayDataResp(CCGetReplayDataResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_get_third_token_resp, (m, w) => ThirdAccountInfo.SyncGetThirdTokenResponse(CCGetThirdTokenResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_link_third_account_resp, (m, w) => ThirdAccountInfo.SyncLinkThirdAccountResp(CCLinkThirdAccountResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_restore_account_resp, (m, w) => ThirdAccountInfo.SyncRestoreAccountResponse(CCRestoreAccountResponse.ParseFrom(m.content)));
        // Time-outs of the three account requests go to their error handlers with
        // ResultCode.local_time_out.
        AddTimeOut(MessageCode.cs_get_third_token_resp, w => ThirdAccountInfo.Handle_GetThirdTokenError(ResultCode.local_time_out));
        AddTimeOut(MessageCode.cs_link_third_account_resp, w => ThirdAccountInfo.Handle_LinkThirdAccountNotOK(ResultCode.local_time_out));
        AddTimeOut(MessageCode.cs_restore_account_resp, w => ThirdAccountInfo.Handle_RestoreAccountNotOK(ResultCode.local_time_out));
        Add(MessageCode.cs_get_tournament_status_resp, (m, w) => TournamentInfo.SyncTournamentStatus(CCGetTournamentStatusResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_sign_up_tournament_resp, (m, w) => TournamentInfo.SyncSignUpResp(CCSignUpTournamentResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_get_tournament_room_user_items_resp, (m, w) => TournamentInfo.SyncTnmtRoomUserItemResp(CCGetTournamentRoomUserItemsResponse.ParseFrom(m.content), w == null ? null : w.callBack));
        Add(MessageCode.cs_get_tournament_reward_resp, (m, w) => TournamentInfo.SyncGetTnmtRewardResp(CCGetTournamentRewardResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_get_vs_mode_status_resp, (m, w) => VsModeInfo.SyncGetVsModeStatusResp(CCGetVsModeStatusResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_get_vs_mode_room_status_resp, (m, w) => VsModeInfo.SyncVsModeRoomStatusResp(CCGetVsModeRoomStatusResponse.ParseFrom(m.content)));

        Add(MessageCode.cs_get_mails_resp, (m, w) => MailInfo.SyncGetMailResp(CCGetMailsResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_handle_mails_resp, (m, w) => MailInfo.SyncHandleMailResp(CCHandleMailsResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_notice_resp, (m, w) => NoticeInfo.SyncNoticeResp(CCNoticeResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_get_item_change_details_resp, (m, w) => ItemsRecordInfo.SyncGetItemChangeDetailsResp(CCGetItemChangeDetailsResponse.ParseFrom(m.content)));
        Add(MessageCode.cs_support_resp, (m, w) => ContactUsInfo.SyncSupportResp(CCSupportResponse.ParseFrom(m.content)));

        // A mail claim, contact or rename request with no answer is handled as a failed one.
        AddTimeOut(MessageCode.cs_handle_mails_resp, w => MailInfo.Handle_HandleMailNotOk(w.requestMessage));
        // Gets the code of the request that went unanswered.
        AddTimeOut(MessageCode.cs_support_resp, w => ContactUsInfo.HandleTimeOut_SupportReq(w.requestMessage.msgCode));
        // Reported with Error.error_timeout, a different code type from the ResultCode used for
        // the account time-outs.
        AddTimeOut(MessageCode.cs_change_item_resp, w => ChangeItemInfo.Handle_ChangeItemNotOK(Error.error_timeout));
    }

    /// <summary>
    /// Registering a code twice keeps the later handler, since the indexer overwrites.
    /// </summary>
    private void Add(MessageCode responseCode, Handler handler)
    {
        m_Handlers[(int)responseCode] = handler;
    }

    // Keyed by the response code that did not come.
    private void AddTimeOut(MessageCode responseCode, Action<WaittingResponseMessage> handler)
    {
        m_TimeOutHandlers[(int)responseCode] = handler;
    }

    /// <summary>
    /// Every code is taken, so each answer clears its waiting request.
    /// </summary>
    public bool Accept(int msgCode)
    {
        return true;
    }

    public void HandleMessage(NetMessage responseMsg)
    {
        // Taken before the lookup, so the waiting entry is removed even for a code with no
        // handler, and the handler receives it to read the request or its callback.
        WaittingResponseMessage waitting = m_NetMgr.TakeWaittingMessage(responseMsg.msgCode);
        Handler handler;
        if (m_Handlers.TryGetValue(responseMsg.msgCode, out handler))
        {
            handler(responseMsg, waitting);
        }
        else
        {
            // An unknown code is only logged; nothing else happens.
            Debug.Log("[RecMsgHandle] no handler for code " + responseMsg.msgCode);
        }
    }

    public void OnTimeOut(WaittingResponseMessage msg)
    {
        Action<WaittingResponseMessage> handler;
        // Responses use the request code plus 1000: a request sent with code 2005 is looked up
        // under 3005. A request with no time-out entry is dropped without any action.
        if (m_TimeOutHandlers.TryGetValue(msg.requestMessage.msgCode + 1000, out handler))
        {
            handler(msg);
        }
    }

    private void Handle_SelectClubSuitInGame(WaittingResponseMessage waitting, CCSelectClubSuitInGameResponse resp)
    {
        // The request is parsed again from the bytes that were sent, so GolfPVPInfo gets both what
        // was asked and what was answered before the window is updated.
        GolfPVPInfo.SyncSelectClubSuitInGameResp(CCSelectClubSuitInGameRequest.ParseFrom(waitting.requestMessage.content), resp);
        GameInWindowManager.instance.selectClubSuitInGameWindow.OnReceiveSelectClubResp(resp);
    }

    private void Handle_CheckResource(CCCheckResourceResponse resp)
    {
        // Any non-ok result fails the resource check state and skips the URL update.
        if (resp.Result != ResultCode.ok)
        {
            NetSM.checkRsState.state = _State.FAILED;
            return;
        }
        // The resource URL is stored before the upgrade type is checked, so it is set on both
        // paths below.
        AssetUpdate.ResourcesCtr.rsUrl = resp.RsUrl;
        // With upgrade type 0 the check goes straight to finished.
        if (resp.UpgradeType == 0)
        {
            NetSM.checkRsState.SetIn_Finish();
            return;
        }
        // The text prompt needs no upgrade resources, so it is shown at once.
        NetSM.checkRsState.SetIn_DlUpgradeRs();
        NetSM.checkRsState.SetIn_UpgradeTip();
        LoadingSceneWindowManager.instance.versionUpgradeTextWindow.Show(resp.UpgradeType, resp.Reward);
    }

    private void Handle_CreateAccount(CCCreateAccountResponse resp)
    {
        if (resp.Result != ResultCode.ok)
        {
            NetSM.cAccountState.state = _State.FAILED;
            return;
        }
        // The new account is also the guest account that "new guest" returns to.
        PlayerData playerData = GameData.Instance().playerData;
        // The same user account fills both the current and the guest account before a single save.
        playerData.account.Update(resp.UserAccount);
        playerData.guestAccount.Update(resp.UserAccount);
        // Saved before the state turns SUCCESS, so code waiting on that state finds the account
        // already stored.
        GameData.Instance().Save();
        NetSM.cAccountState.state = _State.SUCCESS;
    }

    private void Handle_Login(CCLoginResponse resp)
    {
        if (resp.Result != ResultCode.ok)
        {
            // On failure none of the login data is applied.
            NetSM.loginState.state = _State.FAILED;
            return;
        }
        NetData.SetServerTime(resp.ServerTime);
        UserInfo.SyncCCUserData(resp.UserData);
        ConfigInfo.SyncConfig(resp.Config);
        SettingInfo.SyncSettingStatus(resp.SettingStatus);
        // A new heartbeat tracker is made on each successful login and set up with the server's
        // miss limit and interval before the state turns SUCCESS; the heartbeat response handler
        // reads this instance.
        m_NetMgr.netQualityMgrByHeartbeat = new NetQualityMgrByHeartbeat(m_NetMgr);
        m_NetMgr.netQualityMgrByHeartbeat.ResetByLogin(resp.HeartbeatMaxMissTimes, resp.HeartbeatInterval);
        NetSM.loginState.state = _State.SUCCESS;
    }

    // The player's trophies: a new level raises its toast, and the profile shows the shelf.
    private void Handle_GetHistoryRankStatus(CCGetHistoryRankStatusResponse resp)
    {
        if (resp.Result != ResultCode.ok)
        {
            // A failed status request changes nothing on screen.
            return;
        }
        HonorCupInfoUtil.CheckHonorTopTip(resp.BestStatus);
        // The trophy toast check runs in any scene, but the profile window is shown only when the
        // main scene's window manager exists.
        if (MainSceneWindowManager.instance != null)
        {
            MainSceneWindowManager.instance.userInfoWindow.Show(resp.BestStatus, resp.Status);
        }
    }
}
