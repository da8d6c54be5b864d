using com.golf.proto;

/// <summary>
/// The free bonuses as the server last sent them (with the user data): the seven daily login
/// rewards, the free coin, the four reward videos and the account-bind bonus.
/// </summary>
public class FreeBonusInfo
{
	private static CCFreeBonusStatus freeBonusStatus = CCFreeBonusStatus.DefaultInstance;

	public static void SyncFreeBonusStatus(CCFreeBonusStatus status)
	{
		freeBonusStatus = status;
	}

	/// <summary>
	/// The collector's callback shows the reward, so it runs only for a bonus that was given.
	/// </summary>
	public static void SyncGetFreeBonusResp(CCGetFreeBonusResponse resp, System.Action<object> callBack)
	{
		if (resp.Result == ResultCode.ok)
		{
			UserInfo.SyncCCUserData(resp.UserData);
			if (callBack != null)
			{
				callBack(resp);
			}
		}
	}

	/// <summary>
	/// A bonus the server has not sent reads as locked with no unlock time.
	/// </summary>
	private static CCFreeBonusItemState GetState(int id)
	{
		for (int i = 0; i < freeBonusStatus.ItemsCount; i++)
		{
			if (freeBonusStatus.GetItems(i).Id == id)
			{
				return freeBonusStatus.GetItems(i);
			}
		}
		return CCFreeBonusItemState.CreateBuilder().SetId(id).SetState((int)EnumCCFreeBonusItemState.ITEM_LOCKED).Build();
	}

	/// <summary>
	/// A locked free coin whose unlock time has passed is shown as ready to collect.
	/// </summary>
	public static CCFreeBonusItemState GetFreeCoinState()
	{
		CCFreeBonusItemState state = GetState(FreeBonusCfgData.free_coin_id);
		if (state.State == (int)EnumCCFreeBonusItemState.ITEM_LOCKED && state.UlkTime > 0
			&& state.UlkTime <= NetData.GetEstimateServerTime())
		{
			return state.ToBuilder().SetState((int)EnumCCFreeBonusItemState.ITEM_SHOWING).Build();
		}
		return state;
	}

	public static long GetFreeCoinUnlockRemainTime()
	{
		long remainTime = GetState(FreeBonusCfgData.free_coin_id).UlkTime - NetData.GetEstimateServerTime();
		return remainTime > 0 ? remainTime : 0;
	}

	public static CCFreeBonusItemState GetFreeVideoState(int index)
	{
		return GetState(FreeBonusCfgData.video_ids[index]);
	}

	public static long GetFreeVideoResetTime()
	{
		return freeBonusStatus.VideoResetTime;
	}

	// day: 1 to 7
	public static CCFreeBonusItemState GetDailyRewards(int day)
	{
		return GetState(FreeBonusCfgData.dayly_bonus_ids[day - 1]);
	}

	public static int GetActiveDailyRewardsNum()
	{
		int num = 0;
		for (int day = 1; day <= FreeBonusCfgData.dayly_bonus_ids.Length; day++)
		{
			if (GetDailyRewards(day).State == (int)EnumCCFreeBonusItemState.ITEM_SHOWING)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Collects the account-bind bonus if it is ready, and opens its box.
	/// </summary>
	public static void CheckToBindFreeBBonusOpenBoxWindow()
	{
		if (GetState(FreeBonusCfgData.bind_fb_id).State == (int)EnumCCFreeBonusItemState.ITEM_SHOWING)
		{
			NetMgr.Instance().SendMsgHandle.GetFreeBonusRequest(FreeBonusCfgData.bind_fb_id, BindBonusCallBack);
		}
	}

	private static void BindBonusCallBack(object respObj)
	{
		if (MainSceneWindowManager.instance != null)
		{
			MainSceneWindowManager.instance.openBoxWindow.Show(((CCGetFreeBonusResponse)respObj).RitemsList);
		}
	}
}
