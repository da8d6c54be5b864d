/*
 * Shows a ball's name and icon and lists one tappable item per shop pack of that ball; a tap buys
 * that pack, and a successful reply closes the window and shows the reward window. Item objects
 * come from SimpleObjectPool, and packItemGoList stays index-aligned with packs, which is how a
 * tapped object finds its pack.
 */
using UnityEngine;
using com.golf.proto;

/// <summary>
/// A ball: its name, icon and the packs the shop sells it in; a pack touched is bought.
/// </summary>
public class BuyGolfWindow : BaseWindow
{
	public Transform animNodeTf;
	public UIWidget blackBgWd;
	public UILabel ballNameLabel;
	public UISprite ballSprite;
	public GameObject packItemContainer;
	public GameObject packItemPfb;
	public float packItemSpan = 80f;
	public GameObject closeBtnGo;

	private BetterList<StoreBallCfgData> packs = new BetterList<StoreBallCfgData>();
	private BetterList<GameObject> packItemGoList = new BetterList<GameObject>();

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
			UpdatePackItems(ballCfgData.m_Id);
			DoTweenUtil.FrameShowTween(animNodeTf, OnFinishAppearing);
			DoTweenUtil.BlackBgShowTween(blackBgWd);
		}
	}

	// One item per pack: its ball count and price.
	private void UpdatePackItems(int ballId)
	{
		for (int i = 0; i < packItemGoList.size; i++)
		{
			// Items from the previous Show go back to the pool before the new list is built.
			SimpleObjectPool.Recycle(packItemGoList[i]);
		}
		packItemGoList.Clear();
		// A ball the shop does not sell gets no items.
		packs = StoreBallCfgData.IsBuyAble(ballId) ? StoreBallCfgData.GetBallList(ballId) : new BetterList<StoreBallCfgData>();
		for (int i = 0; i < packs.size; i++)
		{
			// Items stack downward: with the default span of 80, the third item (i = 2) sits at y
			// = -160.
			GameObject go = SimpleObjectPool.Spawn(packItemPfb, packItemContainer.transform, new Vector3(0, -i * packItemSpan, 0));
			go.GetComponent<UILabel>().text = "X" + packs[i].ballItem.num + "  " + packs[i].price;
			UIEventListener.Get(go).onClick = OnClickBtn;
			packItemGoList.Add(go);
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
		else if (packItemGoList.Contains(go) && IsWindowTouchable())
		{
			// The tapped object's index in packItemGoList is its pack's index in packs.
			ShopInfo.BuyBall(packs[packItemGoList.IndexOf(go)], BuyCallBackStatic);
		}
	}

	/// <summary>
	/// Static, so it reaches the window through MainSceneWindowManager and acts only on an ok
	/// result while the window is in normal display.
	/// </summary>
	public static void BuyCallBackStatic(object respObj)
	{
		CCBuyItemResponse resp = (CCBuyItemResponse)respObj;
		if (resp.Result == ResultCode.ok && MainSceneWindowManager.instance != null
			&& MainSceneWindowManager.instance.buyGolfWindow.IsInNormalDisplay())
		{
			// The reward window is queued as the window's follow-up, then the window hides.
			MainSceneWindowManager.instance.buyGolfWindow.expectedRunnable = () =>
			{
				MainSceneWindowManager.instance.rewardWindow.Show(resp.RitemsList);
			};
			MainSceneWindowManager.instance.buyGolfWindow.Hide();
		}
	}

	public override void Back()
	{
		if (IsWindowTouchable() && expectedRunnable == null)
		{
			// A placeholder action marks the close as under way, so further taps and Back calls
			// are ignored.
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}
}
