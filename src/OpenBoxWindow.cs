using System.Collections.Generic;
using UnityEngine;
using com.golf.proto;

/// <summary>
/// Opens a box and shows what came out of it; an item the player already had comes as the coins or
/// gems it was exchanged for.
/// </summary>
public class OpenBoxWindow : BaseWindow
{
	public Transform animNodeTf;
	public UIWidget blackBgWd;
	public UILabel titleLabel;
	public UILabel rewardLabel;
	public GameObject okBtnGo;
	public OpenBoxContainerSc boxContainerSc;
	public OpenBoxStarSc starSc;
	public OpenBoxNewStuffContainerSc newStuffContainerSc;

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(okBtnGo).onClick = OnClickBtn;
	}

	/// <summary>
	/// Shows rewards the server has already given.
	/// </summary>
	public void Show(IList<CCRewardItem> rewardItems)
	{
		if (IsShowAble())
		{
			BaseShow();
			InitWindow();
			OnReceiveOpenBoxResp(rewardItems);
		}
	}

	/// <summary>
	/// Asks the server to open the box; the reply comes through BoxInfo.SyncOpenBoxResp.
	/// </summary>
	public void ShowToOpenBox(int type, int id)
	{
		if (IsShowAble())
		{
			BaseShow();
			InitWindow();
			titleLabel.text = BoxInfoUtil.GetBoxName(type, BoxInfoUtil.GetBaseBoxData_NoOffset(type, id).m_DesId);
			NGUITools.SetActive(okBtnGo, false);
			NetMgr.Instance().SendMsgHandle.OpenBoxRequest(type, id);
		}
	}

	private void InitWindow()
	{
		InitBaseWindow();
		titleLabel.text = I18NUtil.GetValue("open_box_window_title");
		rewardLabel.text = string.Empty;
		boxContainerSc.Play();
		DoTweenUtil.FrameShowTween(animNodeTf, OnFinishAppearing);
		DoTweenUtil.BlackBgShowTween(blackBgWd);
	}

	public void OnReceiveOpenBoxResp(IList<CCRewardItem> rewardItems)
	{
		rewardLabel.text = RewardWindow.GetRewardsText(rewardItems);
		NGUITools.SetActive(okBtnGo, true);
		starSc.Play();
		newStuffContainerSc.Play();
	}

	public void OnReceiveOpenBoxError()
	{
		expectedRunnable = NullExpectedRunnable;
		Hide();
	}

	private void Hide()
	{
		if (IsHideAble())
		{
			BaseHide();
			boxContainerSc.Hide();
			starSc.Hide();
			newStuffContainerSc.Hide();
			DoTweenUtil.FrameHideTween(animNodeTf, OnFinishDisappearing);
			DoTweenUtil.BlackBgHideTween(blackBgWd);
		}
	}

	public void OnClickBtn(GameObject go)
	{
		if (go == okBtnGo)
		{
			Back();
		}
	}

	/// <summary>
	/// The box cannot be left while it is being opened.
	/// </summary>
	public override void Back()
	{
		if (IsWindowTouchable() && expectedRunnable == null && okBtnGo.activeSelf)
		{
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}
}
