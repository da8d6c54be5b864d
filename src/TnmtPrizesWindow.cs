/*
 * Shows a tournament grade's badge and a scrolling list of rank rewards in an animated popup. Show
 * stores the grade config, fills the labels and badge, sizes a list of ten recycled rows to the
 * reward rank count, then plays the frame and background tweens. Rows are filled on demand by
 * OnInitializeItem. Closing sets expectedRunnable before Hide, and while a value is pending, close
 * clicks and Back do nothing.
 */
using UnityEngine;

public class TnmtPrizesWindow : BaseWindow
{
	public Transform animNodeTf;

	public UIWidget blackBgWd;

	public GameObject closeBtnGo;

	public UILabel windowTitleLabel;

	public UILabel tnmtGradeLabel;

	public UISprite tnmtGradeSprite;

	public UILabel rankColumnLabel;

	public UILabel clubCardColumnLabel;

	public UILabel ballColumnLabel;

	public UILabel coinColumnLabel;

	public UIScrollView scrollView;

	public GameObject rewardItemPrefab;

	public GameObject itemContainer;

	private UIWrapContentEx wrapContentEx;

	private UIWidget allItemRectWidget;

	private TnmtGradeCfgData tnmtGradeCfgData;

	private VsModeCfgData vsModeCfgData;

	public TnmtPrizesWindow()
		: base()
	{
	}

	protected override void Awake()
	{
		base.Awake();
		// Only ten rows are created and the wrap content reuses them for every rank; each row
		// passes drags to scrollView so the list scrolls from any row.
		for (int i = 0; i < 10; i++)
		{
			GameObject obj = NGUITools.AddChild(itemContainer, rewardItemPrefab);
			obj.GetComponent<UIDragScrollView>().scrollView = scrollView;
		}
		wrapContentEx = itemContainer.GetComponent<UIWrapContentEx>();
		wrapContentEx.onInitializeItem = OnInitializeItem;
		// This bare widget is sized in UpdateAllItemRect to the whole list, so the scroll area
		// spans every rank rather than only the ten pooled rows.
		GameObject allItemRectGo = new GameObject("AllItemRect");
		NGUIUtil.InitAddChild(itemContainer.transform.parent.gameObject, allItemRectGo);
		allItemRectWidget = allItemRectGo.AddComponent<UIWidget>();
		allItemRectWidget.pivot = UIWidget.Pivot.Top;
		UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
	}

	public override void Start()
	{
		base.Start();
	}

	public void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		// UpdateRankReward sets the range from -(rewardRank - 1) to 0, so real indices are zero or
		// negative; Abs turns -3 into rank 3.
		int rank = Mathf.Abs(realIndex);
		TnmtRewardCfgData data = TnmtRewardCfgData.GetData(tnmtGradeCfgData.m_Id, rank);
		go.GetComponent<TournamentRewardsItem>().UpdateRewardInfo(rank, data);
	}

	public void UpdateRankReward()
	{
		TnmtTypeCfgData data = TnmtTypeCfgData.GetData(2);
		int rewardRank = data.m_RewardRank;
		wrapContentEx.Init(-(rewardRank - 1), 0);
		// Bounds are resized before ResetPosition so the scroll view resets against the new list
		// length.
		UpdateAllItemRect();
		scrollView.ResetPosition();
	}

	private void UpdateAllItemRect()
	{
		allItemRectWidget.pivot = UIWidget.Pivot.Top;
		float itemContainerScale = itemContainer.transform.localScale.y;
		// The top-pivoted rect is raised half a row above the container, scaled by its y scale, so
		// its top meets the first row's top when that row is centered on the container.
		allItemRectWidget.transform.localPosition = itemContainer.transform.localPosition + new Vector3(0f, wrapContentEx.itemSize / 2 * itemContainerScale, 0f);
		allItemRectWidget.transform.localScale = Vector3.one;
		allItemRectWidget.width = (int)scrollView.panel.width;
		// Rows times row size times scale: with rewardRank 50, minIndex -49 and maxIndex 0,
		// itemSize 100 and scale 1 give 50 * 100 = 5000.
		allItemRectWidget.height = Mathf.RoundToInt((wrapContentEx.maxIndex - wrapContentEx.minIndex + 1) * wrapContentEx.itemSize * itemContainerScale);
	}

	private void InitWindow(TnmtGradeCfgData tnmtGradeCfgData, VsModeCfgData vsModeCfgData)
	{
		InitBaseWindow();
		InitWindowText();
		// Stored before UpdateInfo, which reads it for the badge and, through the list, for each
		// row's reward lookup.
		this.tnmtGradeCfgData = tnmtGradeCfgData;
		this.vsModeCfgData = vsModeCfgData;
		UpdateInfo();
	}

	private void InitWindowText()
	{
		windowTitleLabel.text = I18NUtil.GetValue("tnmt_prizes_window_title");
		rankColumnLabel.text = I18NUtil.GetValue("column_title_rank");
		clubCardColumnLabel.text = I18NUtil.GetValue("column_title_club_card");
		ballColumnLabel.text = I18NUtil.GetValue("column_title_ball");
		coinColumnLabel.text = I18NUtil.GetValue("column_title_coins");
	}

	public void UpdateInfo()
	{
		int signUpBadgeCondition = tnmtGradeCfgData.GetSignUpBadgeCondition();
		tnmtGradeLabel.text = BadgeInfoUtil.GetBadgeName(signUpBadgeCondition);
		tnmtGradeSprite.spriteName = BadgeInfoUtil.GetBadgeSpriteName(signUpBadgeCondition);
		UpdateRankReward();
	}

	public void Show(TnmtGradeCfgData tnmtGradeCfgData, VsModeCfgData vsModeCfgData)
	{
		if (IsShowAble())
		{
			BaseShow();
			InitWindow(tnmtGradeCfgData, vsModeCfgData);
			PlayWindowShowAnim();
		}
	}

	private void Hide()
	{
		if (IsHideAble())
		{
			BaseHide();
			PlayWindowHideAnim();
		}
	}

	public override void HideWithAction(System.Action action)
	{
		// An action that is already pending is kept, so the first queued action wins; Hide still
		// runs.
		if (expectedRunnable == null)
		{
			expectedRunnable = action;
		}
		Hide();
	}

	private void PlayWindowShowAnim()
	{
		DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim, false);
		DoTweenUtil.BlackBgShowTween(blackBgWd, false);
	}

	private void OnFinishWindowShowAnim()
	{
		OnFinishAppearing();
	}

	private void PlayWindowHideAnim()
	{
		DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim);
		DoTweenUtil.BlackBgHideTween(blackBgWd);
	}

	private void OnFinishWindowHideAnim()
	{
		OnFinishDisappearing();
	}

	public void OnClickBtn(GameObject go)
	{
		// Setting expectedRunnable before Hide turns repeat clicks into no-ops while the hide is
		// pending.
		if (go == closeBtnGo && expectedRunnable == null)
		{
			expectedRunnable = NullExpectedRunnable;
			Hide();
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
