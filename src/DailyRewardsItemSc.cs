/*
 * Fills one day's cell from its free-bonus state: the day label, the first configured reward's
 * amount with thousands separators, and either the received mark or the collect button, with
 * neither shown while locked. A collect tap counts only in the showing state; it records the day
 * and requests that bonus with the daily window's static callback.
 */
using UnityEngine;
using com.golf.proto;

/// <summary>
/// One day of the login-reward calendar: collected, collectable today, or still to come.
/// </summary>
public class DailyRewardsItemSc : MonoBehaviour
{
	public UILabel dayLabel;
	public UILabel rewardLabel;
	public GameObject receivedGo;
	public GameObject collectBtnGo;
	public UIScrollView scrollView;

	private int day;
	private CCFreeBonusItemState dailyState;

	void Start()
	{
		UIEventListener.Get(collectBtnGo).onClick = OnClickBtn;
	}

	public void UpdateInfo(int day, CCFreeBonusItemState dailyState)
	{
		this.day = day;
		this.dailyState = dailyState;
		dayLabel.text = I18NUtil.GetValue("daily_reward_day_pDay", day);
		BaseItemData reward = FreeBonusCfgData.GetDataById(dailyState.Id).rewardsDataList[0];
		rewardLabel.text = "X" + StringUtil.GetNumberWithComma(reward.num);
		NGUITools.SetActive(receivedGo, dailyState.State == (int)EnumCCFreeBonusItemState.ITEM_RECEIVED);
		NGUITools.SetActive(collectBtnGo, dailyState.State == (int)EnumCCFreeBonusItemState.ITEM_SHOWING);
	}

	/// <summary>
	/// Marks the scroll view's panel dirty so it rebuilds its drawing.
	/// </summary>
	public void RebuildSV()
	{
		scrollView.panel.SetDirty();
	}

	public void OnClickBtn(GameObject go)
	{
		if (go == collectBtnGo && dailyState.State == (int)EnumCCFreeBonusItemState.ITEM_SHOWING)
		{
			FlurryUtil.FreeReward_DailyBonues(day);
			NetMgr.Instance().SendMsgHandle.GetFreeBonusRequest(dailyState.Id, DailyRewardWindow.SucCallBackStaic);
		}
	}
}
