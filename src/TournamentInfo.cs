/*
 * Keeps the client's tournament status and two room ranking tables as static state: one table
 * serves the normal screens and one serves the end-of-game result screen. Server replies come in
 * through the Sync methods, which replace the cached status or lists and notify any open window.
 * Query methods then read that cache against the estimated server time. A status reply can trigger
 * a room request for the last finished round. Each room reply is routed to a table by matching its
 * spec against the spec recorded when the request was sent. Many queries read tournamentStatus
 * without a null check, so a status reply must arrive first.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Datas.Redeem;
using com.golf.proto;

/// <summary>
/// All members are static, so one tournament context is shared by the whole client and every screen
/// reads and writes the same cache.
/// </summary>
public class TournamentInfo {

	/// <summary>
	/// Detail states returned by GetDetailState come in pairs: the odd value is the playing window
	/// and the next even value is the settlement window, which starts ReserveTime before EndTime.
	/// Q3 rounds with Nth 0, 1 and 2 map to the q1, q2 and q3 pairs.
	/// </summary>
	public const int state_q1_contest = 1;
	public const int state_q1_settlement = 2;
	public const int state_q2_contest = 3;
	public const int state_q2_settlement = 4;
	public const int state_q3_contest = 5; 
	public const int state_q3_settlement = 6; 
	public const int state_knockout_contest = 7;
	public const int state_knockout_settlement = 8;
	public const int state_weekend_contest = 9;
	public const int state_weekend_settlement = 10;
	/// <summary>
	/// The three none values split a NONE entry into three parts: up to EndTime-ReserveTime, then
	/// up to EndTime, then after EndTime. state_none_spec is also the fallback when the current
	/// entry matches no case.
	/// </summary>
	public const int state_none_one = 11;
	public const int state_none_two = 12;
	public const int state_none_spec = 13;
	//无效数据
	public const int state_status_null = 14;

	//玩家未进入晋级区域
	private const int no_qlf_zone = 1;
	//玩家进入晋级区域
	private const int qlf_zone = 2;
	//该种类锦标赛无晋级，也属于晋级区域 Special
	private const int sp_zone = 3;

	//Q1或Q2或Q3或周末的状态
	private static CCTournamentStatus  tournamentStatus;
	//游戏一般情况下用的发送查询房间玩家简单信息用的响应
	private static CCGetTournamentRoomUserItemsResponse tnmtRoomUserItemRespInNormal;
	//游戏结算页面下用的发送查询房间玩家简单信息用的响应
	private static CCGetTournamentRoomUserItemsResponse tnmtRoomUserItemRespInResult;
	//最后一次接收到TnmtStatusResponse的Detail状态
	private static int lastRcvRespDetailState;
	//记录锦标赛战斗前的tnmtState.
	private static CCTournamentState beforeMatchTnmtState;
	//记录锦标赛战斗前的玩家的排名
	public static int beforeMatchTnmtRankIndex;
	//记录锦标赛战斗后的tnmtState.
	private static CCTournamentState afterMatchTnmtState;
	//记录锦标赛战斗后的玩家的排名
	public static int afterMatchTnmtRankIndex;
	//记录Game结算页面的VsModeId.
	public static int matchVsModIdInGameResult;
	//主动请求更新锦标赛信息的时刻
	public static long lastAutoSendTnmtStatusReqTime;

	//房间用户简单信息列表-Normal
	private static BetterList<CCExTournamentRoomUserItem> exTnmtRoomUserItemListInNormal = new BetterList<CCExTournamentRoomUserItem>();
	//房间用户简单信息名次列表-Normal
	private static BetterList<int> rankListInNormal = new BetterList<int>();

	//房间用户简单信息列表-Result
	private static BetterList<CCExTournamentRoomUserItem> exTnmtRoomUserItemListInResult = new BetterList<CCExTournamentRoomUserItem>();
	//房间用户简单信息名次列表-Result
	private static BetterList<int> rankListInResult = new BetterList<int>();

	//游戏结算页面的锦标赛排名请求的规格
	private static TnmtSpecLocal tnmtResultRankSpec = new TnmtSpecLocal();
	//游戏一般情况下的锦标赛排名请求的规格
	private static TnmtSpecLocal  tnmtNormalRankSpec = new TnmtSpecLocal();

	//存储玩家上一次锦标赛/循环赛结算界面显示的特征
	public static TnmtSpecLocal  lastTnmtResultShownSpecLocal = new TnmtSpecLocal();

	//上榜玩家的index-用于位置计算，找出前N位玩家
	private static IList<int> upList = new List<int>();
	//下榜玩家的index-用于位置计算，找出前N位玩家
	private static IList<int> downList = new List<int>();


	/// <summary>
	/// Clears the status and both cached room responses, and starts a fresh last-shown spec so a
	/// result screen can be shown again. The ranking lists, the request specs, the before/after
	/// match data and the request timer are all kept.
	/// </summary>
	public static void Init()
	{
		tournamentStatus = null;
		tnmtRoomUserItemRespInNormal = null;
		tnmtRoomUserItemRespInResult = null;
		lastTnmtResultShownSpecLocal = new TnmtSpecLocal();
	}


	/// <summary>
	/// The waiting indicator is hidden on both outcomes. On failure the cached status stays as it
	/// was.
	/// </summary>
	public static void SyncTournamentStatus(CCGetTournamentStatusResponse resp)
	{
		if(resp.Result == ResultCode.ok) 
		{
			BaseWindowManager.HideWaitingServerRespWindow(WindowID_Sysdefine.WindowID_GameMainWindow);
			tournamentStatus = resp.Status;

			// Must come after the assignment above because GetDetailState reads tournamentStatus.
			// The stored value lets CheckToUpdate notice when the clock later crosses a phase
			// boundary.
			lastRcvRespDetailState = GetDetailState();

			// Runs after the new status is stored. It may send a room request for the most
			// recently finished round so the result ranking is ready before the result screen asks
			// for it.
			CheckToSendTnmtResultRankReq();

			//如果主界面在普通显示中，需要播火焰粒子特效，并出现锦标赛种类和锦标赛关卡选择界面
			if(MainSceneWindowManager.instance != null && MainSceneWindowManager.instance.gameMainWindow.IsInNormalDisplay()) 
			{
				MainSceneWindowManager.instance.gameMainWindow.OnReceiveTnmtStatusResp();
			}
		}
		else
		{
			BaseWindowManager.HideWaitingServerRespWindow(WindowID_Sysdefine.WindowID_GameMainWindow);
		}
	}

	/// <summary>
	/// Takes the finished round with the latest start. Only if the server marks it NeedShow does it
	/// record that round as the result spec and request its room.
	/// </summary>
	private static void CheckToSendTnmtResultRankReq()
	{
		CCTournamentState tnmtState = CheckPlayerTnmtRoundResultState();
		if(tnmtState != null && tnmtState.NeedShow)
		{
			Debug.LogError("CheckToSendTnmtResultRankReq="+tnmtState.Type+"."+tnmtState.Nth);
			// The spec is written before the request is sent because SyncTnmtRoomUserItemResp
			// matches replies against it. A later call for another round overwrites it, so a reply
			// for the older round no longer fills the result table.
			tnmtResultRankSpec.periodId = tournamentStatus.PeriodId;
			tnmtResultRankSpec.grade = tournamentStatus.Grade;
			tnmtResultRankSpec.type = tnmtState.Type;
			tnmtResultRankSpec.nth = tnmtState.Nth;
		
			NetMgr.Instance().SendMsgHandle.GetTnmtRoomUserItemsRequest(
				tournamentStatus.PeriodId,
				tournamentStatus.Grade,
				tnmtState.Type,
				tnmtState.Nth);
		}
	}

	/// <summary>
	/// Unpacks a TnmtSpecLocal into the full overload.
	/// </summary>
	public static void SendTnmtNormalRankReq(TnmtSpecLocal tnmtSpecLocal, Action<System.Object> callBack = null)
	{
		SendTnmtNormalRankReq(tnmtSpecLocal.periodId, 
		                      tnmtSpecLocal.grade, 
		                      tnmtSpecLocal.type, 
		                      tnmtSpecLocal.nth,
		                      callBack);
	}

	/// <summary>
	/// Records the spec as the normal-rank spec, then sends the room request with the callback
	/// passed through. Only the latest spec is kept, so a reply to an earlier, different request is
	/// not stored in the normal table.
	/// </summary>
	public static void SendTnmtNormalRankReq(int periodId, int grade, int type, int nth, Action<System.Object> callBack = null)
	{
		Debug.LogError("SendTnmtNormalRankReq = "+type+","+nth);
		tnmtNormalRankSpec.periodId = periodId;
		tnmtNormalRankSpec.grade = grade;
		tnmtNormalRankSpec.type = type;
		tnmtNormalRankSpec.nth = nth;

		NetMgr.Instance().SendMsgHandle.GetTnmtRoomUserItemsRequest(
				periodId,
				grade,
				type,
				nth,
                callBack);
	}

	/// <summary>
	/// Returns the OVER entry with the greatest StartTime, or null when there is no status or no
	/// OVER entry. startTime starts at -1 so an entry starting at 0 can still be chosen. Because
	/// the comparison is strict, the first of two entries with equal StartTime wins.
	/// </summary>
	public static CCTournamentState CheckPlayerTnmtRoundResultState()
	{
		long startTime = -1;
		CCTournamentState tnmtState = null;
		if(tournamentStatus == null)
		{
			return null;
		}
		IList<CCTournamentState>  stateList = tournamentStatus.StatesList;
		for (int i = 0; i < stateList.Count; i++) 
		{
			CCTournamentState state = stateList[i];
			if(state.State == TournamentState.OVER && startTime < state.StartTime) 
			{
				tnmtState = state;
				startTime = tnmtState.StartTime;
			}
		}
		return tnmtState;
	}

	/// <summary>
	/// Maps the current entry from GetCurrentTournamentState and the server time to a state_
	/// constant. Example: a Q3 entry with Nth 1, EndTime 10000 and ReserveTime 2000 gives
	/// state_q2_contest at 7999 and state_q2_settlement from 8000 on.
	/// </summary>
	public static int GetDetailState()
	{
		long serverTime = NetData.GetEstimateServerTime();
		CCTournamentState  tnmtState = GetCurrentTournamentState();

		if(tnmtState == null)
		{
			return state_status_null;
		}
		else
		{
			// Every branch uses this config's m_ReserveTime as the length of the settlement window
			// at the end of the entry.
			TnmtTypeCfgData typeCfgData = TnmtTypeCfgData.GetData(tnmtState.Type);
			switch(tnmtState.Type)
			{
			case KBEngine.TNMT_TYPE.TNMT_TYPE_Q3:
			{
				switch(tnmtState.Nth)
				{
				case 0:
				{
					if(serverTime < tnmtState.EndTime-typeCfgData.m_ReserveTime) 
					{
						return state_q1_contest;
					}
					else
					{
						return state_q1_settlement;
					}
				}
				case 1:
				{
					if(serverTime < tnmtState.EndTime-typeCfgData.m_ReserveTime) 
					{
						return state_q2_contest;
					}
					else
					{
						return state_q2_settlement;
					}
				}
				case 2:
				{
					if(serverTime < tnmtState.EndTime-typeCfgData.m_ReserveTime) 
					{
						return state_q3_contest;
					}
					else
					{
						return state_q3_settlement;
					}
				}
				}
				// A Q3 entry with an Nth other than 0, 1 or 2 breaks out here and ends up as
				// state_none_spec.
				break;
			}
			case KBEngine.TNMT_TYPE.TNMT_TYPE_KNOCKOUT:
			{
				// This comparison is inclusive, unlike the Q3 cases. At exactly
				// EndTime-ReserveTime a knockout still counts as contest, while a Q3 round already
				// counts as settlement.
				if(serverTime <= tnmtState.EndTime-typeCfgData.m_ReserveTime) 
				{ 
					return state_knockout_contest;
				}
				else
				{
					return state_knockout_settlement;
				}
			}
			case KBEngine.TNMT_TYPE.TNMT_TYPE_WEEK_END:
			{
				if(serverTime <= tnmtState.EndTime-typeCfgData.m_ReserveTime) 
				{ 
					return state_weekend_contest;
				}
				else
				{
					return state_weekend_settlement;
				}
			}
			case KBEngine.TNMT_TYPE.TNMT_TYPE_NONE:
			{
				// The third phase, after EndTime, returns state_none_spec, which makes
				// CheckToUpdate keep asking the server for a new status.
				if(serverTime <= tnmtState.EndTime-typeCfgData.m_ReserveTime)
				{
					return state_none_one;
				}
				else if(serverTime <= tnmtState.EndTime)
				{
					return state_none_two;
				}
				else
				{
					return state_none_spec;
				}
			}
		}
		// Reached only through the Q3 break above or for a type none of the cases handle.
		return state_none_spec;
		}
	}

	/// <summary>
	/// Meant to be polled. Once a status is cached, it requests a new one when the detail state is
	/// null or none_spec, or differs from the state seen at the last reply. Requests are spaced at
	/// least 3000 apart in estimated server time: if the last went out at 50000, the next is
	/// allowed from 53000. Nothing is sent before the first status arrives.
	/// </summary>
	public static void CheckToUpdate()
	{
		if(tournamentStatus != null)
		{
			int detailState = GetDetailState();
			if(detailState == state_status_null || detailState == state_none_spec)
			{
				if(NetData.GetEstimateServerTime() - lastAutoSendTnmtStatusReqTime >= 3000)
				{
					// The timestamp is set when a request goes out, not when a reply arrives, so
					// an unanswered request is retried after the same interval.
					lastAutoSendTnmtStatusReqTime = NetData.GetEstimateServerTime();
					NetMgr.Instance().SendMsgHandle.GetTournamentStatusRequest();
				}
			}
			else if(lastRcvRespDetailState != detailState )
			{
				if(NetData.GetEstimateServerTime() - lastAutoSendTnmtStatusReqTime >= 3000)
				{
					lastAutoSendTnmtStatusReqTime = NetData.GetEstimateServerTime();
					NetMgr.Instance().SendMsgHandle.GetTournamentStatusRequest();
				}
			}
		}
	}

	public static CCTournamentStatus GetTournamentStatus()
	{
		return tournamentStatus;
	}

	//获取当前状态，如果没有正在进行的则获取NONE类型的状态
	public static CCTournamentState GetCurrentTournamentState()
	{
		// Returns the first entry, in list order, whose StartTime to EndTime range contains the
		// server time, with both ends included. If no entry matches, it returns the last NONE
		// entry met, or null if the list has none.
		if(tournamentStatus == null)
		{
			Debug.LogError("tournamentStatus null");
			return null;
		}

		long serverTime = NetData.GetEstimateServerTime();
		IList<CCTournamentState>  stateList = tournamentStatus.StatesList;
		CCTournamentState noneTypeTnmtState = null;
		for (int i = 0, imax = stateList.Count; i < imax; i++) 
		{
			CCTournamentState state = stateList[i];
			if(state.Type == KBEngine.TNMT_TYPE.TNMT_TYPE_NONE)
			{
				// Overwritten by each NONE entry met, so the fallback is the last NONE entry in
				// the list.
				noneTypeTnmtState = state;
			}
			if(serverTime >= state.StartTime && serverTime <= state.EndTime)
			{
				return state;
			}
		}
		//如果没有活动时间，那么返回NONE类型的状态，确保装备栏的Bar不至于为空
		return noneTypeTnmtState;
	}

	/// <summary>
	/// Logs every entry's type, Nth and time range and marks those covering the server time. It
	/// reads tournamentStatus directly, so a status must be cached.
	/// </summary>
	public static void DebugTnmtStateInfo()
	{
		long serverTime = NetData.GetEstimateServerTime();
		Debug.LogError("DebugTnmtStateInfo");
		IList<CCTournamentState>  stateList = tournamentStatus.StatesList;
		for (int i = 0, imax = stateList.Count; i < imax; i++) 
		{
			CCTournamentState state = stateList[i];
			Debug.LogError(state.Type+","+state.Nth+"="+state.StartTime + " , " + state.EndTime);
			if(serverTime >= state.StartTime && serverTime <= state.EndTime)
			{
				Debug.LogError("Srever In "+state.Type+","+state.Nth);
			}
		}
		Debug.LogError("serverTime = "+NetData.GetEstimateServerTime());
	}

	//玩家是否报名Q1之后阶段的锦标赛
	public static bool IsPlayerSignedUpTheTournament()
	{
		// True as soon as any entry is in a state other than play_unsignup, whatever its type,
		// time or outcome.
		IList<CCTournamentState>  stateList = tournamentStatus.StatesList;
		for (int i = 0, imax = stateList.Count; i < imax; i++) 
		{
			CCTournamentState state = stateList[i];
			if(state.State != TnmtState.play_unsignup)
			{
				return true;
			}
		}
		return false;
	}

	//玩家是否通过了Q1
	public static bool IsPassQualification()
	{
		// Only Q3 entries are checked, so a promotion flag on any other type does not count here.
		IList<CCTournamentState>  stateList = tournamentStatus.StatesList;
		for (int i = 0, imax = stateList.Count; i < imax; i++) 
		{
			CCTournamentState state = stateList[i];
			if(state.Type == KBEngine.TNMT_TYPE.TNMT_TYPE_Q3 && state.IsPromoted)
			{
				return true;
			}
		}
		return false;
	}

	//玩家是否通过了淘汰赛
	public static bool IsPassKnockout()
	{
		// Only knockout entries are checked; the first promoted one is enough.
		IList<CCTournamentState>  stateList = tournamentStatus.StatesList;
		for (int i = 0, imax = stateList.Count; i < imax; i++) 
		{
			CCTournamentState state = stateList[i];
			if(state.Type == KBEngine.TNMT_TYPE.TNMT_TYPE_KNOCKOUT && state.IsPromoted)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// The fee window's waiting indicator is hidden on every outcome. A failed result changes
	/// nothing else.
	/// </summary>
	public static void SyncSignUpResp(CCSignUpTournamentResponse resp)
	{
		Debug.LogError("SignUp ResultCode ="+resp.Result);
		BaseWindowManager.HideWaitingServerRespWindow(WindowID_Sysdefine.WindowID_TournamentFeeWindow);
		if(resp.Result != ResultCode.ok) 
		{
			return;
		}

		// Swaps in only the entry the player signed up for and takes the grade from the reply.
		// This reads the cached status, so a status must already be present.
		ReplaceNewTnmtStatus(resp.TnmtState, resp.Grade);
		UserInfo.SyncBaseData(resp.BaseData);

		TnmtPreViewWindow.isCheckSignUpTnmtPrmt = true;

		//如果主界面在普通显示中，需要刷新报名面板
		if(MainSceneWindowManager.instance != null && 
			MainSceneWindowManager.instance.tournamentFeeWindow.IsInNormalDisplay()) 
		{
			MainSceneWindowManager.instance.tournamentFeeWindow.OnReceoveSignUpOK();
		}

		//埋点
		FlurryUtil.Competion_SignUpTnmt(resp.Grade);
		//首次报名参加锦标赛的事件
		FirstEventData firstEventData = GameData.Instance().firstEventData;
		// The first-sign-up event is sent at most once, guarded by the flag kept in game data,
		// which is set before the event is sent.
		if(!firstEventData.hasSignUpTnmt)
		{
			firstEventData.hasSignUpTnmt = true;
			FlurryUtil.First_SignUpTnmt(UserInfo.baseData.LeagueLv);
		}
	}

	/// <summary>
	/// Rebuilds the status through its builder, keeping the period id and setting the new grade.
	/// Each entry with the same Type and Nth as newState is replaced by it, and all others are
	/// copied in order. If no entry matches, newState is not added at all.
	/// </summary>
	private static void ReplaceNewTnmtStatus(CCTournamentState  newState, int grade)
	{
		Debug.LogError(newState.Type+","+newState.Nth+","+newState.State+", grade="+grade);
		CCTournamentStatus.Builder builder = CCTournamentStatus.CreateBuilder();
		builder.SetGrade(grade);
		builder.SetPeriodId(tournamentStatus.PeriodId);
		for(int i = 0; i < tournamentStatus.StatesList.Count; i++)
		{
			CCTournamentState state = tournamentStatus.StatesList[i];
			if(state.Type == newState.Type && state.Nth == newState.Nth)
			{
				builder.StatesList.Add(newState);
			}
			else
			{
				builder.StatesList.Add(state);
			}
		}
		tournamentStatus = builder.Build();
	}

	/// <summary>
	/// Considers only entries that have already started and are not in play_unsignup. It returns
	/// the weekend entry first, then the knockout entry, then the Q3 entry with the highest Nth,
	/// else null. For knockout and weekend, the last matching entry in the list wins.
	/// </summary>
	public static CCTournamentState GetLastSignUpTnmtState()
	{
		if(tournamentStatus == null)
		{
			Debug.LogError("tournamentStatus null");
			return null;
		}
		CCTournamentState  q1State = null;
		CCTournamentState  kiState = null;
		CCTournamentState  weState = null;

		long serverTime = NetData.GetEstimateServerTime();

		IList<CCTournamentState>  stateList = tournamentStatus.StatesList;
		for (int i = 0, imax = stateList.Count; i < imax; i++) 
		{
			CCTournamentState state = stateList[i];
			//判断是否报名
			if(state.State != TnmtState.play_unsignup && serverTime >= state.StartTime)
			{
				switch(state.Type)
				{
				//Q1等资格赛
				case KBEngine.TNMT_TYPE.TNMT_TYPE_Q3:
				{
					if(q1State == null)
					{
						q1State = state;
					}
					else if(state.Nth > q1State.Nth)
					{
						q1State = state;
					}
					break;
				}
				//淘汰赛
				case KBEngine.TNMT_TYPE.TNMT_TYPE_KNOCKOUT:
				{
					kiState = state;
					break;
				}
				//周末赛
				case KBEngine.TNMT_TYPE.TNMT_TYPE_WEEK_END:
				{
					weState = state;
					break;
				}
				}
			}
		}
		//取周末赛记录
		if(weState != null)
		{
			return weState;
		}
		//其次取淘汰赛记录
		else if(kiState != null)
		{
			return kiState;
		}
		//最差取资格赛记录
		else if(q1State != null)
		{
			return q1State;
		}
		else
		{
			return null;
		}
	}
	/// <summary>
	/// The two spec checks run independently, so one reply can fill the normal table, the result
	/// table, both or neither. The callback runs on every successful reply, even when no spec
	/// matched, but not on failure.
	/// </summary>
	public static void SyncTnmtRoomUserItemResp(CCGetTournamentRoomUserItemsResponse resp, Action<System.Object> callBack)
	{
		BaseWindowManager.HideWaitingServerRespWindow(WindowID_Sysdefine.WindowID_TnmtRankWindow);
		if(resp.Result != ResultCode.ok)
		{
			return;
		}

		//检查游戏一般情况下的请求
		if(tnmtNormalRankSpec.IsSame(resp.Spec))
		{
			//缓存响应
			tnmtRoomUserItemRespInNormal = resp;
			//清空当前类别的锦标赛数据列表
			IList<CCExTournamentRoomUserItem> list = resp.ItemsList;
			// The table is emptied before refilling so entries from an earlier reply never mix
			// with the new ones.
			exTnmtRoomUserItemListInNormal.Clear();
			for(int i = 0; i < list.Count; i++)
			{
				exTnmtRoomUserItemListInNormal.Add(list[i]);
			}
			
			//排序
			exTnmtRoomUserItemListInNormal.Sort(RoomUserItemRankCompareFunc);

			//构建名次列表
			rankListInNormal.Clear();
			// Builds competition-style ranks: an item tied with the one before keeps that rank,
			// otherwise its rank is its 1-based position. Example: scores 30, 25, 25, 20 give
			// ranks 1, 2, 2, 4.
			int lastRank = -1;
			for(int i = 0, imax = exTnmtRoomUserItemListInNormal.size; i < imax; i++)
			{
				if(i == 0)
				{
					lastRank = 1;
				}
				else
				{
					if(RoomUserItemRankCompareFunc(exTnmtRoomUserItemListInNormal[i-1], exTnmtRoomUserItemListInNormal[i]) != 0)
					{
						lastRank = i+1;
					}
				}

				rankListInNormal.Add(lastRank);
			}
		}
		//检查游戏结算页面的请求
		if(tnmtResultRankSpec.IsSame(resp.Spec))
		{
			//缓存响应
			tnmtRoomUserItemRespInResult = resp;
			//清空当前类别的锦标赛数据列表
			IList<CCExTournamentRoomUserItem> list = resp.ItemsList;
			exTnmtRoomUserItemListInResult.Clear();
			for(int i = 0; i < list.Count; i++)
			{
				exTnmtRoomUserItemListInResult.Add(list[i]);
			}
			
			//排序
			exTnmtRoomUserItemListInResult.Sort(RoomUserItemRankCompareFunc);

			//构建名次列表
			rankListInResult.Clear();
			// Same ranking rule, giving a rank list that runs parallel to
			// exTnmtRoomUserItemListInResult.
			int lastRank = -1;
			for(int i = 0, imax = exTnmtRoomUserItemListInResult.size; i < imax; i++)
			{
				if(i == 0)
				{
					lastRank = 1;
				}
				else
				{
					if(RoomUserItemRankCompareFunc(exTnmtRoomUserItemListInResult[i-1], exTnmtRoomUserItemListInResult[i]) != 0)
					{
						lastRank = i+1;
					}
				}
				
				rankListInResult.Add(lastRank);
			}
		}

		//执行回调
		if(callBack != null)
		{
			callBack(resp);
		}
	}

	//如果左边玩家成绩高，@return 1;如果左边玩家成绩低，@return -1;如果相等，@return 0
	public static int RoomUserItemRankCompareFunc(CCExTournamentRoomUserItem left, CCExTournamentRoomUserItem right)
	{
		// Returns 1 when left's CurScore is lower, so left sorts after right, and -1 when it is
		// higher. A result of 0 is what the rank builders treat as a tie.
		if(left.UserItem.CurScore < right.UserItem.CurScore)
		{
			return 1;
		}
		else if(left.UserItem.CurScore > right.UserItem.CurScore)
		{
			return -1;
		}
		else
		{
			return 0;
		}
	}

	//是否已经请求了当前锦标赛台面的数据@NormalRank
	public static bool HasGetNormalRankTnmtRoomUserItemResp(TnmtSpecLocal tnmtSpecLocal)
	{
		// True only if a normal reply is cached and its spec equals the given one, which lets
		// callers skip a repeat request.
		if(tnmtRoomUserItemRespInNormal == null)
		{
			return false;
		}
		CCTournamentSpec spec = tnmtRoomUserItemRespInNormal.Spec;
		if(tnmtSpecLocal.IsSame(spec))
		{
			return true;
		}
		return false;
	}

	//获取晋级的合格的玩家数
	public static int GetQualifyingPlayerCount(int topRank, bool isResultRank)
	{
		// Counts entries in the chosen table whose rank is at most topRank and whose hole count
		// reaches SignUpMustPlayCnt. Example: topRank 3, ranks 1, 2, 2, 4 with hole counts 9, 2,
		// 9, 9 and a required 3 give a count of 2.
		BetterList<CCExTournamentRoomUserItem> aimExTnmtRoomUserItemList = exTnmtRoomUserItemListInNormal;
		BetterList<int> aimRankList = rankListInNormal;
		if(isResultRank)
		{
			aimExTnmtRoomUserItemList = exTnmtRoomUserItemListInResult;
			aimRankList = rankListInResult;
		}
		int qualifyingPlayerCount = 0;
		for(int i = 0; i < aimRankList.size; i++)
		{
			if(aimRankList[i] <= topRank 
				&& aimExTnmtRoomUserItemList[i].UserItem.TScoreData.HoleCnt >= ConfigInfo.config.TnmtConfig.SignUpMustPlayCnt)
			{
				qualifyingPlayerCount++;
			}
		}
		return qualifyingPlayerCount;
	}

	//获取房间内的玩家数量
	public static int GetRoomPlayersCount(bool isResultRank)
	{
		if(isResultRank)
		{
			return exTnmtRoomUserItemListInResult.size;
		}
		return exTnmtRoomUserItemListInNormal.size;
	}

	/// <summary>
	/// The index refers to the sorted order, the same index GetRank and the rank lists use.
	/// </summary>
	public static CCExTournamentRoomUserItem GetExRoomUserItem(int index, bool isResultRank)
	{
		if(isResultRank)
		{
			return exTnmtRoomUserItemListInResult[index];
		}
		return exTnmtRoomUserItemListInNormal[index];
	}

	/// <summary>
	/// Returns the item directly after the given user in the sorted table, or null when the user is
	/// absent or in last place.
	/// </summary>
	public static CCExTournamentRoomUserItem GetUserNextExRoomUserItem(string uid, bool isResultRank)
	{
		if(isResultRank)
		{
			for(int i = 0; i < exTnmtRoomUserItemListInResult.size; i++)
			{
				if(exTnmtRoomUserItemListInResult[i].SUserData.Id.Equals(uid))
				{
					int nextIndex = i + 1;
					if(nextIndex < exTnmtRoomUserItemListInResult.size)
					{
						return exTnmtRoomUserItemListInResult[nextIndex];
					}
				}
			}
			return null;
		}
		for(int i = 0; i < exTnmtRoomUserItemListInNormal.size; i++)
		{
			if(exTnmtRoomUserItemListInNormal[i].SUserData.Id.Equals(uid))
			{
				int nextIndex = i + 1;
				if(nextIndex < exTnmtRoomUserItemListInNormal.size)
				{
					return exTnmtRoomUserItemListInNormal[nextIndex];
				}
			}
		}
		return null;
	}

	//获取名次
	public static int GetRank(int index, bool isResultRank)
	{
		// Ranks are tie-aware, so the value equals index+1 only when no tie comes before that
		// index.
		if(isResultRank)
		{
			return rankListInResult[index];
		}
		return rankListInNormal[index];
	}
	//计算荣耀积分
	public static int GetBrilliantPoint(CCTournamentSocreData scoreData)
	{
		// A weighted sum of the score counts, using the factors of the cached grade's config.
		// Example: factors 1, 10, 5, 2, 1 for hole, albatross, eagle, birdie and par, with counts
		// 9, 0, 1, 3, 4, give 9+0+5+6+4 = 24.
		TnmtGradeCfgData tnmtGradeCfgData = TnmtGradeCfgData.GetDataById(tournamentStatus.Grade);
		return tnmtGradeCfgData.m_HoleFactor * scoreData.HoleCnt 
			+ tnmtGradeCfgData.m_AlbsFactor * scoreData.AlbsCnt 
				+ tnmtGradeCfgData.m_EagleFactor * scoreData.EagleCnt
					+ tnmtGradeCfgData.m_BirdFactor * scoreData.BirdCnt
						+ tnmtGradeCfgData.m_ParFactor * scoreData.ParCnt;
	}

	//检查当前状态是否允许打球
	public static bool IsPlayHoleAble(CCTournamentState tnmtState)
	{
		// Playing is allowed only when three things hold. The time lies within StartTime to
		// EndTime-ReserveTime, both ends included. The entry is signed up or contesting. Its
		// AllCnt is below the type's m_MaxHoleNum. Example: with a maximum of 9 holes, AllCnt 8
		// allows one more hole and AllCnt 9 does not.
		long serverTime = NetData.GetEstimateServerTime();
		//合法性检查
		TnmtTypeCfgData typeCfgData = TnmtTypeCfgData.GetData(tnmtState.Type);
		if(serverTime >= tnmtState.StartTime && serverTime <= tnmtState.EndTime-typeCfgData.m_ReserveTime)
		{
			//状态检查
			if(tnmtState.State == TnmtState.play_signup || tnmtState.State == TnmtState.play_contesting)
			{
				//Maximun Hole Num
				int maximunHoleNum = TnmtTypeCfgData.GetData(tnmtState.Type).m_MaxHoleNum;
				if(tnmtState.AllCnt < maximunHoleNum)
				{
					return true;
				}
			}
		}
		return false;
	}
	//获取对应的玩家的排名
	public static int GetPlayerRank(string targetId, bool isResultRank)
	{
		// Returns the tie-aware rank of the first item with the given id, not its index. Returns
		// -1 when the id is not in the table.
		BetterList<CCExTournamentRoomUserItem> aimExTnmtRoomUserItemList = isResultRank?exTnmtRoomUserItemListInResult:exTnmtRoomUserItemListInNormal;
		for(int i = 0; i < aimExTnmtRoomUserItemList.size; i++)
		{
			if(aimExTnmtRoomUserItemList[i].SUserData.Id.Equals(targetId))
			{
				if(isResultRank)
				{
					return rankListInResult[i];
				}
				else
				{
					return rankListInNormal[i];
				}
			}
		}
		return -1; 
	}

	//获取淘汰赛状态
	public static CCTournamentState GetKnockoutTnmtState()
	{
		// Returns the first knockout entry in list order, or null. A status must already be
		// cached.
		IList<CCTournamentState>  stateList = tournamentStatus.StatesList;
		for (int i = 0, imax = stateList.Count; i < imax; i++) 
		{
			CCTournamentState state = stateList[i];
			if(state.Type == KBEngine.TNMT_TYPE.TNMT_TYPE_KNOCKOUT)
			{
				return state;
			}
		}
		return null;
	}

	//获取总决赛状态
	public static CCTournamentState GetFinalTnmtState()
	{
		// Returns the first weekend entry in list order, or null. A status must already be cached.
		IList<CCTournamentState>  stateList = tournamentStatus.StatesList;
		for (int i = 0, imax = stateList.Count; i < imax; i++) 
		{
			CCTournamentState state = stateList[i];
			if(state.Type == KBEngine.TNMT_TYPE.TNMT_TYPE_WEEK_END)
			{
				return state;
			}
		}
		return null;
	}

	//报名周天赛的描述信息
	public static long GetNextKnockoutBeginTime()
	{
		// Adds the gap between Q3 round 0's start and the knockout's start to the NONE entry's
		// end. Example: Q3 round 0 starts at 1000, the knockout at 5000 and NONE ends at 9000,
		// giving 13000. Any entry not found leaves its value at 0.
		long TNMT_Q3_0_StartTime = 0;
		long TNMT_KNOCKOUT_StartTime = 0;
		long TNMT_Q3_2_EndTime = 0;

		IList<CCTournamentState>  stateList = tournamentStatus.StatesList;
		for (int i = 0, imax = stateList.Count; i < imax; i++) 
		{
			CCTournamentState state = stateList[i];
			if(state.Type == KBEngine.TNMT_TYPE.TNMT_TYPE_Q3 && state.Nth == 0)
			{
				TNMT_Q3_0_StartTime = state.StartTime;
			}
			else if(state.Type == KBEngine.TNMT_TYPE.TNMT_TYPE_KNOCKOUT)
			{
				TNMT_KNOCKOUT_StartTime = state.StartTime;
			}
			else if(state.Type == KBEngine.TNMT_TYPE.TNMT_TYPE_NONE)
			{
				TNMT_Q3_2_EndTime = state.EndTime;
			}
		}
		return TNMT_Q3_2_EndTime+(TNMT_KNOCKOUT_StartTime-TNMT_Q3_0_StartTime);
	}

	//报名总决赛的描述信息
	public static long GetNextFinalBeginTime()
	{
		// Same calculation as above, with the weekend entry's start in place of the knockout's.
		long TNMT_Q3_0_StartTime = 0;
		long TNMT_WEEK_END_StartTime = 0;
		long TNMT_Q3_2_EndTime = 0;

		IList<CCTournamentState>  stateList = tournamentStatus.StatesList;
		for (int i = 0, imax = stateList.Count; i < imax; i++) 
		{
			CCTournamentState state = stateList[i];
			if(state.Type == KBEngine.TNMT_TYPE.TNMT_TYPE_Q3 && state.Nth == 0)
			{
				TNMT_Q3_0_StartTime = state.StartTime;
			}
			else if(state.Type == KBEngine.TNMT_TYPE.TNMT_TYPE_WEEK_END)
			{
				TNMT_WEEK_END_StartTime = state.StartTime;
			}
			else if(state.Type == KBEngine.TNMT_TYPE.TNMT_TYPE_NONE)
			{
				TNMT_Q3_2_EndTime = state.EndTime;
			}
		}
		return TNMT_Q3_2_EndTime+(TNMT_WEEK_END_StartTime-TNMT_Q3_0_StartTime);
	}

	//Game界面，锦标赛结算界面数据是否就绪
	public static bool IsTnmtResultReady()
	{
		//玩家最新锦标赛比赛类型
		CCTournamentState lastTnmtState = CheckPlayerTnmtRoundResultState();
		if(lastTnmtState == null)
		{
			return false;
		}

		//比较玩家锦标赛比赛类型和TnmtStatus记录的类型是否一致，不一致说明有改变
		if(!tnmtResultRankSpec.IsSame(tournamentStatus, lastTnmtState))
		{
			return false;
		}

		//检查数据是否已经准备就绪
		if(tnmtRoomUserItemRespInResult == null)
		{
			return false;
		}

		//检查比较的玩家锦标赛比赛类型和所持的sever消息的规格是否一致
		if(!tnmtResultRankSpec.IsSame(tnmtRoomUserItemRespInResult.Spec))
		{
			return false;
		}

		//检查是否需要弹框
		if(!lastTnmtState.NeedShow)
		{
			return false;
		}

		//防止重复弹框
		if(lastTnmtResultShownSpecLocal.IsSame(tournamentStatus, lastTnmtState))
		{
			// Inside this class only Init replaces lastTnmtResultShownSpecLocal, so the same round
			// keeps reporting ready until that spec is updated elsewhere.
			return false;
		}
		return true;
	}

	//检查是否应该显示锦标赛规则界面
	public static bool IsToShowTournamentRulesWindow()
	{
		//判断这个界面是否之前已经显示过了
		long lastShownMillis = GameData.Instance().settingData.lastShowTnmtRuleTime;
		// Converts both times to local dates, so the rules window shows at most once per local
		// calendar day, and only while no entry is signed up. This method reads the stored time
		// but does not update it.
		DateTime lastShownDataTime = MyTimeUtil.GetLocalDataTime(lastShownMillis);
		DateTime currentDataTime = MyTimeUtil.GetLocalDataTime(MyTimeUtil.CurrentTimeMillis());
		bool todayShown = MyTimeUtil.IsSameDay(lastShownDataTime, currentDataTime);
		//没有报名，并且今天也没有显示过这个界面
		if(!IsPlayerSignedUpTheTournament() && !todayShown)
		{
			return true;
		}
		return false;
	}
	//检查是否应该显示锦标赛层级选择界面
	public static bool IsToShowSelectTnmtLevelWindow()
	{
		// Expects a cached status with a current or NONE entry, since the config lookup reads its
		// type.
		CCTournamentState currentTnmtState = GetCurrentTournamentState();
		TnmtTypeCfgData typeCfgData = TnmtTypeCfgData.GetData(currentTnmtState.Type);
		long serverTime = NetData.GetEstimateServerTime();
		switch(currentTnmtState.Type)
		{
		case KBEngine.TNMT_TYPE.TNMT_TYPE_Q3:
		{
			// Round 0 shows the level picker unless the player is signed up for it. Rounds 1 and 2
			// also hide it once the player has been promoted in any Q3 round. Round 2 additionally
			// hides it during its settlement window.
			if(currentTnmtState.Nth == 0)
			{
				//已经报名终身赛则不显示界面
				if(IsPlayerSignedUpTheTnmt(currentTnmtState))
				{
					return false;
				}
				return true;
			}
			else if(currentTnmtState.Nth == 1)
			{
				//已经报名了终身赛，或者已经通过了Q1则不显示界面
				if(IsPassQualification())
				{
					return false;
				}
				//if signed up, no
				if(IsPlayerSignedUpTheTnmt(currentTnmtState))
				{
					return false;
				}
				return true;
			}
			else if(currentTnmtState.Nth == 2)
			{
				//已经报名了终身赛，或者已经通过了Q1则不显示界面
				if(IsPassQualification())
				{
					return false;
				}
				//if signed up, no
				if(IsPlayerSignedUpTheTnmt(currentTnmtState))
				{
					return false;
				}
				//TimeOut, no
				if(serverTime <= currentTnmtState.EndTime-typeCfgData.m_ReserveTime)
				{
					return true;
				}
				return false;
			}
			// A Q3 entry with another Nth falls through here and the method returns false.
			break;
		}
		case KBEngine.TNMT_TYPE.TNMT_TYPE_KNOCKOUT:
		{
			return false;
		}
		case KBEngine.TNMT_TYPE.TNMT_TYPE_WEEK_END:
		{
			return false;
		}
		case KBEngine.TNMT_TYPE.TNMT_TYPE_NONE:
		{
			// For NONE the picker appears at or after EndTime-ReserveTime.
			if(serverTime >= currentTnmtState.EndTime-typeCfgData.m_ReserveTime)
			{
				return true;
			}
			return false;
		}
		}
		return false;
	}

	public static bool IsPlayerSignedUpTheTnmt(CCTournamentState tnmtState)
	{
		// Any state other than play_unsignup counts as signed up, including finished ones.
		if(tnmtState.State != TnmtState.play_unsignup)
		{
			return true;
		}
		return false;
	}

	//领取奖励请求
	public static void SendGetTnmtRewardReq()
	{
		// Claims the reward for the round last recorded by CheckToSendTnmtResultRankReq, so that
		// spec must already be set.
		NetMgr.Instance().SendMsgHandle.GetTnmtRewardRequest(tnmtResultRankSpec);
	}

	//领取奖励响应
	public static void SyncGetTnmtRewardResp(CCGetTournamentRewardResponse resp)
	{
		Debug.LogError("SyncGetTnmtRewardResp "+resp.Result);
		// On success the entry returned by the server replaces its counterpart in the cached
		// status, keeping the current grade. On failure the shared handler hides the indicator and
		// notifies the result window.
		if(resp.Result == ResultCode.ok)
		{
			//替换那个TnmtState状态信息
			ReplaceNewTnmtStatus(resp.State, tournamentStatus.Grade);
			//同步余额用户信息，包括荣耀积分，锦标赛荣誉称号背景，锦标赛配色链表信息，钞票，钻石 
			UserInfo.SyncCCUserData(resp.UserData);

			// Hidden only after the new state and user data are stored, so the result window's
			// callback sees the updated values.
			BaseWindowManager.HideWaitingServerRespWindow(WindowID_Sysdefine.WindowID_TnmtResultRewardWindow);

			//如果主界面在普通显示中，需要续播火特效
			if(MainSceneWindowManager.instance != null && 
				MainSceneWindowManager.instance.tournamentResultWindow.IsInNormalDisplay()) 
			{
				MainSceneWindowManager.instance.tournamentResultWindow.OnReceiveRewardOK(resp.RitemsList);
			}
		}
		else
		{
			Handle_GetTnmtRewardRespNotOK();
		}
	}

	//领取奖励失败响应的处理
	public static void Handle_GetTnmtRewardRespNotOK()
	{
		BaseWindowManager.HideWaitingServerRespWindow(WindowID_Sysdefine.WindowID_TnmtResultRewardWindow);

		//如果主界面在普通显示中，需要续播火特效
		if(MainSceneWindowManager.instance != null && 
			MainSceneWindowManager.instance.tournamentResultWindow.IsInNormalDisplay()) 
		{
			MainSceneWindowManager.instance.tournamentResultWindow.OnReceiveRewardNotOK();
		}
	}

	//在玩家返回锦标赛房间时，获取战前的排名
	public static void InitAndSendGetBeforeMatchRankIndex()
	{
		// Stores the current entry as the before-match snapshot and resets the index. The room
		// request goes out only when the latest signed-up entry matches the current one in type,
		// Nth and start.
		CCTournamentState  latestSignUpTnmtState = GetLastSignUpTnmtState();
		CCTournamentState currentTnmtState = GetCurrentTournamentState();
		
		//填充战前状态
		beforeMatchTnmtState = currentTnmtState;
		
		// -1 means not known yet. It makes IsShowTnmtRankUpgradeWindow return false until the
		// callback fills it in.
		beforeMatchTnmtRankIndex = -1;
		if(latestSignUpTnmtState != null && IsSameTypeAndNth(latestSignUpTnmtState, currentTnmtState))
		{
			SendTnmtNormalRankReq(
					tournamentStatus.PeriodId,
					tournamentStatus.Grade,
					latestSignUpTnmtState.Type,
					latestSignUpTnmtState.Nth, 
                    SetBeforeMatchTnmtRankIndex);
		}
	}
	//响应回调 设置战前的排名
	private static void SetBeforeMatchTnmtRankIndex(System.Object obj)
	{
		// Runs after the reply has been processed, so it reads the freshly sorted normal table.
		// The value stored is a table index, which is turned into a rank later through
		// rankListInNormal.
		beforeMatchTnmtRankIndex = GetSelfRankIndexInNormal();
	}

	//在玩家返回锦标赛房间时，获取战后的排名
	public static void InitAndSendGetAfterMatchRankIndex()
	{
		// Same flow as the before-match version, but filling the after-match snapshot and index.
		CCTournamentState  latestSignUpTnmtState = GetLastSignUpTnmtState();
		CCTournamentState currentTnmtState = GetCurrentTournamentState();
		
		//填充战后状态
		afterMatchTnmtState = currentTnmtState;
		
		afterMatchTnmtRankIndex = -1;
		if(latestSignUpTnmtState != null &&  IsSameTypeAndNth(latestSignUpTnmtState, currentTnmtState))
		{
			SendTnmtNormalRankReq(
					tournamentStatus.PeriodId,
					tournamentStatus.Grade,
					latestSignUpTnmtState.Type,
					latestSignUpTnmtState.Nth, 
                    SetAfterMatchTnmtRankIndex);
		}
	}
	//响应回调 设置战后的排名
	private static void SetAfterMatchTnmtRankIndex(System.Object obj)
	{
		// Stores the player's index from the normal table once the after-match reply has been
		// processed.
		afterMatchTnmtRankIndex = GetSelfRankIndexInNormal();
	}


	//在打完锦标赛比赛后，收到回调function，缓存进来自己打的VsMode
	public static void SetMatchVsModeId(int vsModeId)
	{
		matchVsModIdInGameResult = vsModeId;
	}

	//记录myself的index在normal排名列表里
	public static int GetSelfRankIndexInNormal()
	{
		// Returns the local account's position in the sorted normal table, or -1 if the account is
		// absent.
		string selfUID = GameData.Instance().playerData.account.id;
		for (int i = 0; i < exTnmtRoomUserItemListInNormal.size; i++) 
		{
			if(exTnmtRoomUserItemListInNormal[i].SUserData.Id.Equals(selfUID))
			{
				return i;
			}
		}
		return -1;
	}

	//寻找某个坐标上下的n个最近的
	public static void FindCloset(int maxCnt, int oldIndex, int newIndex, 
	                              IList<CCExTournamentRoomUserItem> ldbdItemList,
	                              IList<int> indexList)
	{
		// Collects up to maxCnt neighbours of newIndex in the normal table, taking one above and
		// then one below in turn and skipping positions out of range. It writes them top to bottom
		// into indexList with newIndex in the middle, then fills ldbdItemList with the matching
		// items. Example: maxCnt 3 and newIndex 1 in a table of 10 give indexes 0, 1, 2, 3.
		upList.Clear();
		downList.Clear();

		for (int i = 1; i <= maxCnt; i++) 
		{
			int aimIndex = newIndex - i;
			if(aimIndex >= 0 
				&& aimIndex < exTnmtRoomUserItemListInNormal.size) 
			{
				upList.Add(aimIndex);
			}
			//如果已经足够
			if(upList.Count+downList.Count >= maxCnt)
			{
				break;
			}
			aimIndex = newIndex + i;
			if(aimIndex >= 0 
				&& aimIndex < exTnmtRoomUserItemListInNormal.size) 
			{
				downList.Add(aimIndex);
			}
			//如果已经足够
			if(upList.Count+downList.Count >= maxCnt)
			{
				break;
			}
		}

		//投射到结果上 - 索引
		indexList.Clear();
		// upList holds the nearest index first, so it is walked backwards to keep indexList in
		// ascending order.
		for (int i = upList.Count-1; i >= 0; i--) 
		{
			indexList.Add(upList[i]);
		}
		indexList.Add(newIndex);
		for (int i = 0; i < downList.Count; i++) 
		{
			indexList.Add(downList[i]);
		}

		//投射到结果上 - 数据
		ldbdItemList.Clear();
		for (int i = 0; i < indexList.Count; i++) 
		{
			int aimIndex = indexList[i];
			ldbdItemList.Add(exTnmtRoomUserItemListInNormal[aimIndex]);
		}
	}

	public static bool IsSameTypeAndNth(CCTournamentState state1, CCTournamentState state2)
	{
		// Null never matches. StartTime is compared as well, so the same type and Nth with a
		// different start counts as a different round.
		if(state1 == null || state2 == null)
		{
			return false;
		}
		if( state1.Type == state2.Type
		  && state1.Nth == state2.Nth
		  && state1.StartTime == state2.StartTime) 
		{
			return true;
		}
		return false;
	}

	//显示军衔升级界面的条件
	public static bool IsShowTnmtRankUpgradeWindow()
	{
		//检测是否锦标赛比赛
		VsModeCfgData vsModeData = VsModeCfgData.GetDataById(matchVsModIdInGameResult);
		// Only matches whose VsMode config has the nine-hole unlock room type are treated as
		// tournament matches here.
		if(vsModeData == null || vsModeData.m_RoomType != UnlockType.enum_golf_round_unlock_9_holes)
		{
			return false;
		}
		//检测前后的锦标赛状态是否合法
		if(beforeMatchTnmtState == null 
		   || afterMatchTnmtState == null
		   || !IsSameTypeAndNth(beforeMatchTnmtState, afterMatchTnmtState)
		   || beforeMatchTnmtRankIndex == -1
		   || afterMatchTnmtRankIndex == -1)
		{
			return false;
		}
		//基础条件OK 看现在是否仍然持有锦标赛Status，不持有则证明上一轮已经打完
		CCTournamentState currentTnmtState = GetCurrentTournamentState();
		// If the round has changed since the after-match snapshot, the stored indexes no longer
		// refer to the current tournament.
		if(!IsSameTypeAndNth(afterMatchTnmtState, currentTnmtState))
		{
			return false;
		}
		//确认了一个轮次已经打完，此时需要分别计算游戏前后的玩家所在的区域
		TnmtTypeCfgData tnmtTypeCfgData = TnmtTypeCfgData.GetDataById(afterMatchTnmtState.Type);

		//promoteRank 越界与否会在区域计算的时候自动处理
		int promoteRank = tnmtTypeCfgData.m_PromoteRank;

		// Both indexes are turned into ranks through the latest normal rank list. The result is
		// true only when the player moved from outside the promotion ranks into them. Example:
		// promoteRank 10, rank 12 before and rank 8 after give true.
		int beforeMatchZone = GetZone(rankListInNormal[beforeMatchTnmtRankIndex], promoteRank);
		int afterMatchZone = GetZone(rankListInNormal[afterMatchTnmtRankIndex], promoteRank);

		return beforeMatchZone == no_qlf_zone && afterMatchZone == qlf_zone;
	}


	private static int GetZone(int rank, int promRank)
	{
		// A promote rank of 0 or less puts every rank in sp_zone, which never counts as moving
		// into qualification.
		if(promRank <= 0)
		{
			return sp_zone;
		}
		else
		{
			if(rank <= promRank)
			{
				return qlf_zone;
			}
			return no_qlf_zone;
		}
	}

	//获取锦标赛最大洞数
	public static int GetTnmtMaxHole(bool isResultRank)
	{
		// Reads the type from the chosen cached reply, so that reply must have arrived.
		if(isResultRank)
		{
			int type = tnmtRoomUserItemRespInResult.Spec.Type;
			return TnmtTypeCfgData.GetData(type).m_MaxHoleNum;
		}
		else
		{
			int type = tnmtRoomUserItemRespInNormal.Spec.Type;
			return TnmtTypeCfgData.GetData(type).m_MaxHoleNum;
		}
	}

	//检查是否在等待以获取锦标赛结果
	public static bool IsWaitingPlayerOver()
	{
		// True when any signed-up entry has reached its settlement window, EndTime-ReserveTime or
		// later, but is not yet OVER.
		long serverTime = NetData.GetEstimateServerTime();
		IList<CCTournamentState>  stateList = tournamentStatus.StatesList;
		for (int i = 0; i < stateList.Count; i++) 
		{
			CCTournamentState state = stateList[i];

			//报名了的状态
			if(state.State != TnmtState.play_unsignup)
			{
				TnmtTypeCfgData typeCfgData = TnmtTypeCfgData.GetData(state.Type);
				if(serverTime >= state.EndTime - typeCfgData.m_ReserveTime
				   && state.State != TournamentState.OVER)
				{
					return true;
				}
			}
		}
		return false;
	}

	//检查玩家的等级是否足够LeagueLevel
	public static bool IsUserLeagueLvSuitTnmt()
	{
		// Compares the player's league level with the sign-up badge condition of grade 0, the
		// first grade's config.
		TnmtGradeCfgData firstTnmtGradeData = TnmtGradeCfgData.GetDataById(0);
		if(UserInfo.baseData.LeagueLv >= firstTnmtGradeData.GetSignUpBadgeCondition())
		{
			return true;
		}
		return false;
	}

	//是否有锦标赛可以报名
	public static bool HasTnmtToSignUp()
	{
		if(tournamentStatus == null)
		{
			return false;
		}
		// Leaves the decision to TnmtPreViewWindow; only JOIN_RESULT_SIGN_UP_ABLE counts as
		// available.
		int typeCheck = TnmtPreViewWindow.GetTnmtResultType();
		if(typeCheck == TnmtPreViewWindow.JOIN_RESULT_SIGN_UP_ABLE)
		{
			return true;
		}
		return false;
	}

	//是否有新的球洞可以进入
	public static bool HasTnmtHoleToPlay()
	{
		// Null when there is no status or no current or NONE entry, and in that case no hole is
		// playable.
		CCTournamentState tnmtState = GetCurrentTournamentState();
		if(tnmtState != null && TournamentInfo.IsPlayHoleAble(tnmtState))
		{
			return true;
		}
		return false;
	}
}
