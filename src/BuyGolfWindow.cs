using UnityEngine;

/// <summary>
/// A ball: its name, icon and the packs the shop sells it in.
/// </summary>
public class BuyGolfWindow : BaseWindow
{
	public Transform animNodeTf;
	public UIWidget blackBgWd;
	public UILabel ballNameLabel;
	public UISprite ballSprite;
	public UILabel packLabel;
	public GameObject closeBtnGo;

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
	}

	public void Show(BallCfgData ballCfgData, bool isFromBag, bool isEquiped)
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			ballNameLabel.text = BallInfoUtil.GetBallName(ballCfgData);
			BallInfoUtil.UpdateAtlasAndSpriteName(ballSprite, ballCfgData);
			packLabel.text = string.Empty;
			if (StoreBallCfgData.IsBuyAble(ballCfgData.m_Id))
			{
				BetterList<StoreBallCfgData> packs = StoreBallCfgData.GetBallList(ballCfgData.m_Id);
				for (int i = 0; i < packs.size; i++)
				{
					packLabel.text += "X" + packs[i].ballItem.num + "  " + packs[i].price + "\n";
				}
			}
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

	public void OnClickBtn(GameObject go)
	{
		if (go == closeBtnGo)
		{
			Back();
		}
	}

	public override void Back()
	{
		if (IsWindowTouchable() && expectedRunnable == null)
		{
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}
}
