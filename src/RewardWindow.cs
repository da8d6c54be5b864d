/*
 * Reward popup built on BaseWindow. Show fills the title and item text and plays the frame and
 * backdrop tweens, and the OK button or Back hides it with the reverse tweens. GetRewardsText is
 * static and needs no window instance.
 */
using System.Collections.Generic;
using UnityEngine;
using com.golf.proto;

/// <summary>
/// Shows what the player just received, one line per item.
/// </summary>
public class RewardWindow : BaseWindow
{
	public Transform animNodeTf;
	public UIWidget blackBgWd;
	public UILabel titleLabel;
	public UILabel rewardLabel;
	public GameObject okBtnGo;

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(okBtnGo).onClick = OnClickBtn;
	}

	public void Show(IList<CCRewardItem> rewardItems)
	{
		// Nothing happens unless the base window allows showing.
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			titleLabel.text = I18NUtil.GetValue("reward_window_title");
			rewardLabel.text = GetRewardsText(rewardItems);
			DoTweenUtil.FrameShowTween(animNodeTf, OnFinishAppearing);
			DoTweenUtil.BlackBgShowTween(blackBgWd);
		}
	}

	private void Hide()
	{
		if (IsHideAble())
		{
			BaseHide();
			DoTweenUtil.FrameHideTween(animNodeTf, OnFinishDisappearing);
			DoTweenUtil.BlackBgHideTween(blackBgWd);
		}
	}

	/// <summary>
	/// "name X num" per item; an item exchanged for coins or gems shows the currency it became.
	/// </summary>
	public static string GetRewardsText(IList<CCRewardItem> rewardItems)
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		// An empty list gives an empty string; items are joined by newlines, with none after the
		// last.
		for (int i = 0; i < rewardItems.Count; i++)
		{
			CCItem item = rewardItems[i].Item;
			if (i > 0)
			{
				sb.Append("\n");
			}
			// Each line is the item name, then " X", then the count formatted by
			// StringUtil.GetNumberWithComma.
			sb.Append(GetItemName(item)).Append(" X").Append(StringUtil.GetNumberWithComma(item.Num));
		}
		return sb.ToString();
	}

	// item types: 0 currency, 1/104/204 club card, 2 ball, the box types (BoxInfoUtil.IsBox)
	private static string GetItemName(CCItem item)
	{
		if (item.Type == 0)
		{
			return I18NUtil.GetValue(item.Id == ItemId.crcy_coin ? "daily_coin_name" : "daily_diamond_name");
		}
		if (item.Type == 2)
		{
			return BallInfoUtil.GetBallName(BallCfgData.GetDataById(item.Id));
		}
		// The club card types share one name lookup.
		if (item.Type == 1 || item.Type == 104 || item.Type == 204)
		{
			return ClubInfoUtil.GetClubName(ClubCfgData.GetDataById(item.Id));
		}
		if (BoxInfoUtil.IsBox(item.Type))
		{
			return BoxInfoUtil.GetBoxName(item.Type, BoxInfoUtil.GetBaseBoxData_NoOffset(item.Type, item.Id).m_DesId);
		}
		// Any other type shows as type_id, such as 5_12 for type 5 and id 12.
		return item.Type + "_" + item.Id;
	}

	public void OnClickBtn(GameObject go)
	{
		if (go == okBtnGo)
		{
			Back();
		}
	}

	public override void Back()
	{
		// Setting expectedRunnable before hiding means repeated presses cannot start a second hide
		// while this one is pending.
		if (IsWindowTouchable() && expectedRunnable == null)
		{
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}
}
