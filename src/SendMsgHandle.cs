using System;
using System.Collections.Generic;
using com.golf.proto;
using Google.ProtocolBuffers;
using RenvoRa;
using UnityEngine;

/// <summary>
/// Builds each request message and sends it through NetMgr. The answer comes back with the
/// request's code + 1000 to RecMsgHandle; a callBack given here is handed the parsed answer.
/// </summary>
public class SendMsgHandle
{
    // Positions and rotations travel as longs of 1/10000 unit.
    private const float float_to_long_scale = 10000f;

    private NetMgr m_NetMgr;

    public SendMsgHandle(NetMgr netMgr)
    {
        m_NetMgr = netMgr;
    }

    private WaittingResponseMessage Send(MessageCode code, IMessage msg)
    {
        return m_NetMgr.Request((int)code, msg.ToByteArray(), NetMgr.INVALID_MESSAGE_INDEX);
    }

    #region 登录流程
    public void CheckResourceRequest()
    {
        Send(MessageCode.cs_check_resource_req, CCCheckResourceRequest.CreateBuilder()
            .SetClientVersion(Platform.GetClientVersion()).Build());
    }

    public void CreateAccountRequest()
    {
        Send(MessageCode.cs_create_account_req, CCCreateAccountRequest.CreateBuilder()
            .SetCountry(Platform.GetCountry()).Build());
    }

    public void LoginRequest(Account account)
    {
        Send(MessageCode.cs_login_req, CCLoginRequest.CreateBuilder().SetId(account.id).SetToken(account.token).Build());
    }

    public void HeartbeatRequest(long time)
    {
        Send(MessageCode.cs_heartbeat_req, CCHeartbeatRequest.CreateBuilder().SetTime(time).Build());
    }
    #endregion

    #region 账号
    public void GetThirdTokenRequest(bool isLink, int type, int subType, string id, string extra)
    {
        Send(MessageCode.cs_get_third_token_req, CCGetThirdTokenRequest.CreateBuilder().SetIsLink(isLink)
            .SetType(type).SetSubType(subType).SetId(id).SetExtra(extra).Build());
    }

    public void LinkThirdAccountRequest(int type, int subType, string id, string token)
    {
        Send(MessageCode.cs_link_third_account_req, CCLinkThirdAccountRequest.CreateBuilder()
            .SetType(type).SetSubType(subType).SetId(id).SetToken(token).Build());
    }

    public void RestoreAccountRequest(int type, int subType, string id, string token)
    {
        Send(MessageCode.cs_restore_account_req, CCRestoreAccountRequest.CreateBuilder()
            .SetType(type).SetSubType(subType).SetId(id).SetToken(token).Build());
    }

    public void UpdateSettingRequest(CCSettingStatusLocal settingStatusLocal)
    {
        CCSettingStatus status = CCSettingStatus.CreateBuilder().SetSound(settingStatusLocal.Sound)
            .SetNotification(settingStatusLocal.Notification).SetTutorialStrick(settingStatusLocal.TutorialStrick)
            .SetTutorialMatch(settingStatusLocal.TutorialMatch).SetTutorialOpenBox(settingStatusLocal.TutorialOpenBox).Build();
        Send(MessageCode.cs_update_setting_req, CCUpdateSettingRequest.CreateBuilder().SetSettingStatus(status).Build());
    }

    public void SupportRequest(string content)
    {
        Send(MessageCode.cs_support_req, CCSupportRequest.CreateBuilder().SetContent(content).Build());
    }
    #endregion

    #region 邮件和道具
    public void GetMailRequest()
    {
        Send(MessageCode.cs_get_mails_req, CCGetMailsRequest.DefaultInstance);
    }

    // handleType: 0 read, 1 claim, 2 delete.
    public void HandleMailRequest(int handleType, long mailId, IList<long> mailIds)
    {
        CCHandleMailsRequest.Builder req = CCHandleMailsRequest.CreateBuilder().SetHandleType(handleType).SetMailId(mailId);
        for (int i = 0; i < mailIds.Count; i++)
        {
            req.AddMailIds(mailIds[i]);
        }
        Send(MessageCode.cs_handle_mails_req, req.Build());
    }

    public void GetItemChangeDetailRequest()
    {
        Send(MessageCode.cs_get_item_change_details_req, CCGetItemChangeDetailsRequest.DefaultInstance);
    }

    public void GetFreeBonusRequest(int id, Action<object> callBack)
    {
        Send(MessageCode.cs_get_free_bonus_req, CCGetFreeBonusRequest.CreateBuilder().SetId(id).Build()).callBack = callBack;
    }

    public void ChangeItemRequest(int itemId, string value)
    {
        Send(MessageCode.cs_change_item_req, CCChangeItemRequest.CreateBuilder().SetItemId(itemId).SetValue(value).Build());
    }
    #endregion

    #region 商店
    public void GetStoreDailySpecialRequest()
    {
        Send(MessageCode.cs_get_store_daily_special_req, CCGetStoreDailySpecialRequest.DefaultInstance);
    }

    // type: ShopInfo.buy_type_* or a promotion's type
    public void BuyItemRequest(int type, int id, Action<object> callBack)
    {
        Send(MessageCode.cs_buy_item_req, CCBuyItemRequest.CreateBuilder().SetType(type).SetId(id).Build()).callBack = callBack;
    }

    public void OpenBoxRequest(int type, int id)
    {
        Send(MessageCode.cs_open_box_req, CCOpenBoxRequest.CreateBuilder().SetType(type).SetId(id).Build());
    }
    #endregion

    #region 锦标赛
    public void SignUpTournamentRequest(int grade)
    {
        Send(MessageCode.cs_sign_up_tournament_req, CCSignUpTournamentRequest.CreateBuilder().SetGrade(grade).Build());
    }

    public void GetTnmtRoomUserItemsRequest(int periodId, int grade, int type, int nth, Action<object> callBack = null)
    {
        Send(MessageCode.cs_get_tournament_room_user_items_req, CCGetTournamentRoomUserItemsRequest.CreateBuilder()
            .SetPeriodId(periodId).SetGrade(grade).SetType(type).SetNth(nth).Build()).callBack = callBack;
    }

    public void GetTournamentStatusRequest()
    {
        Send(MessageCode.cs_get_tournament_status_req, CCGetTournamentStatusRequest.DefaultInstance);
    }

    public void GetTnmtRewardRequest(TnmtSpecLocal tnmtSpecLocal)
    {
        CCTournamentSpec spec = CCTournamentSpec.CreateBuilder().SetPeriodId(tnmtSpecLocal.periodId)
            .SetGrade(tnmtSpecLocal.grade).SetType(tnmtSpecLocal.type).SetNth(tnmtSpecLocal.nth).Build();
        Send(MessageCode.cs_get_tournament_reward_req, CCGetTournamentRewardRequest.CreateBuilder().SetSpec(spec).Build());
    }
    #endregion

    #region 比赛和回放
    public void SelectClubSuitInGameReq(int suitId, long pastTime)
    {
        Send(MessageCode.cs_select_club_suit_in_game_req, CCSelectClubSuitInGameRequest.CreateBuilder()
            .SetSuitId(suitId).SetTime(pastTime).Build());
    }

    public void QuitGameRequest()
    {
        Send(MessageCode.cs_quit_game_req, CCQuitGameRequest.DefaultInstance);
    }

    public void GetContestRecordRequest()
    {
        Send(MessageCode.cs_get_contest_record_req, CCGetContestRecordRequest.DefaultInstance);
    }

    public void FavoriteReplayRequest(string combId)
    {
        Send(MessageCode.cs_favorite_replay_req, CCFavoriteReplayRequest.CreateBuilder().SetCombId(combId).Build());
    }

    public void UnFavoriteReplayRequest(BetterList<string> combIds)
    {
        CCUnFavoriteReplayRequest.Builder req = CCUnFavoriteReplayRequest.CreateBuilder();
        for (int i = 0; i < combIds.size; i++)
        {
            req.AddCombIds(combIds[i]);
        }
        Send(MessageCode.cs_unfavorite_replay_req, req.Build());
    }

    public void GetReplayDataRequest(string combId)
    {
        Send(MessageCode.cs_get_replay_data_req, CCGetReplayDataRequest.CreateBuilder().SetCombId(combId).Build());
    }

    public void ChangeReplayNameRequest(string combId, string name)
    {
        Send(MessageCode.cs_change_replay_name_req, CCChangeReplayNameRequest.CreateBuilder().SetCombId(combId).SetName(name).Build());
    }

    #region 个人信息
    public void GetLeaderboardRequest()
    {
        Send(MessageCode.cs_get_leaderboard_req, CCGetLeaderboardRequest.DefaultInstance);
    }

    public void GetHistoryRankStatusRequest()
    {
        Send(MessageCode.cs_get_history_rank_status_req, CCGetHistoryRankStatusRequest.DefaultInstance);
    }

    public void GetSevenHoleRewardStatusRequest()
    {
        Send(MessageCode.cs_get_seven_hole_reward_status_req, CCGetSevenHoleRewardStatusRequest.DefaultInstance);
    }

    public void GetSevenHoleRewardRequest()
    {
        Send(MessageCode.cs_get_seven_hole_reward_req, CCGetSevenHoleRewardRequest.DefaultInstance);
    }
    #endregion

    public static CCVec3FloatToLong GetCCVec3FloatToLong(Vector3 v)
    {
        return CCVec3FloatToLong.CreateBuilder().SetX(FloatToLong(v.x)).SetY(FloatToLong(v.y)).SetZ(FloatToLong(v.z)).Build();
    }

    public static CCVec4FloatToLong GetCCVec4FloatToLong(Vector4 v)
    {
        return CCVec4FloatToLong.CreateBuilder().SetX(FloatToLong(v.x)).SetY(FloatToLong(v.y))
            .SetZ(FloatToLong(v.z)).SetW(FloatToLong(v.w)).Build();
    }

    public static Vector3 GetFloatVector3(CCVec3FloatToLong v)
    {
        return new Vector3(v.X / float_to_long_scale, v.Y / float_to_long_scale, v.Z / float_to_long_scale);
    }

    private static long FloatToLong(float f)
    {
        return (long)Math.Round(f * float_to_long_scale);
    }
    #endregion
}
