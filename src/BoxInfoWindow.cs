/*
 * Shows a box's name, icon, coin, card and ball counts and its price, and sends the buy button one
 * of three ways: too little currency leads to the coin or diamond shop prompt, the daily-special
 * box is bought from the server, and any other buyable box goes to the open-box window. Taps are
 * ignored while expectedRunnable is set, and every path that closes the window sets it before
 * calling Hide.
 */
using UnityEngine;
using com.golf.proto;

/// <summary>
/// What a box holds (coins, cards, ball) and, for a shop box or the daily-special box, its price
/// and buy button.
/// </summary>
public class BoxInfoWindow : BaseWindow
{
	public Transform animNodeTf;
	public UIWidget blackBgWd;
	public UILabel boxNameLabel;
	public UISprite boxIconSprite;
	public UILabel coinNumLabel;
	public UILabel cardNumLabel;
	public UILabel ballNumLabel;
	public GameObject buyBtnGo;
	public UILabel priceLabel;
	public GameObject closeBtnGo;

	private int boxType;
	private BaseBoxData boxData;
	/// <summary>
	/// Set only by the daily-special overload; it decides whether the buy button goes to the server
	/// or to the open-box window.
	/// </summary>
	private CCStoreDailySpcecialState dailyState;
	private BaseItemData priceItemData;

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(buyBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
	}

	/// <summary>
	/// The daily-special box (type 109), bought at the daily price until sold out.
	/// </summary>
	public void Show(int boxType, CCStoreDailySpcecialState dailyState, TierBoxCfgData boxData)
	{
		this.dailyState = dailyState;
		// The price comes from the random-item config of the slot's item, not from the box config.
		priceItemData = StoreDailySpecialRandomItemCfgData.GetDataById(dailyState.Item.Id).priceItemData;
		// Example: BuyCnt 2 with a limit of 3 leaves the button on; at 3 it is hidden.
		ShowBox(boxType, boxData, dailyState.BuyCnt < StoreDailySpecialCfgData.GetDataById(dailyState.Id).m_BuyToplimit);
	}

	/// <summary>
	/// A shop box (type 203) can be bought for its price; other boxes are only shown.
	/// </summary>
	public void Show(int boxType, BaseBoxData boxData)
	{
		dailyState = null;
		// The price comes from the box's own config row.
		priceItemData = boxData.priceItemData;
		ShowBox(boxType, boxData, boxType == 203);
	}

	private void ShowBox(int boxType, BaseBoxData boxData, bool isBuyAble)
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			this.boxType = boxType;
			this.boxData = boxData;
			boxNameLabel.text = BoxInfoUtil.GetBoxName(boxType, boxData.m_DesId);
			BoxInfoUtil.UpdateBoxAtlasAndSpriteName(boxIconSprite, boxData.m_IconId);
			coinNumLabel.text = "X" + StringUtil.GetNumberWithComma(boxData.GetShowCoinNum());
			cardNumLabel.text = "X" + boxData.GetTotalCardNum();
			BaseItemData ballData = boxData.GetShowBallData();
			// A box without a ball shows an empty count.
			ballNumLabel.text = ballData == null ? string.Empty : "X" + ballData.num;
			NGUITools.SetActive(buyBtnGo, isBuyAble);
			// The price label is filled even when the buy button is hidden.
			priceLabel.text = StringUtil.GetNumberWithComma(priceItemData.num).ToString();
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
		else if (go == buyBtnGo && expectedRunnable == null)
		{
			if (!UserInfo.IsCoinOrGemEnough(priceItemData))
			{
				// Running short of the price item leads to the shop prompt instead of a purchase.
				expectedRunnable = ToShopConfirmWindow;
			}
			else if (dailyState != null)
			{
				ShopInfo.BuyDailyRandomItem(dailyState.Id, BuyDailyBoxCallBackStatic);
				// Returns without hiding: the window stays up until BuyDailyBoxCallBackStatic gets
				// the server's answer.
				return;
			}
			else
			{
				expectedRunnable = ToOpenBoxWindow;
			}
			Hide();
		}
	}

	/// <summary>
	/// Static, so it reaches the window through MainSceneWindowManager; it acts only on an ok
	/// result while the window is still in normal display, then hides it and passes the items
	/// received to the open-box window.
	/// </summary>
	public static void BuyDailyBoxCallBackStatic(object respObj)
	{
		CCBuyItemResponse resp = (CCBuyItemResponse)respObj;
		if (resp.Result == ResultCode.ok && MainSceneWindowManager.instance != null
			&& MainSceneWindowManager.instance.boxInfoWindow.IsInNormalDisplay())
		{
			MainSceneWindowManager.instance.boxInfoWindow.HideWithAction(() =>
			{
				MainSceneWindowManager.instance.openBoxWindow.Show(resp.RitemsList);
			});
		}
	}

	private void ToOpenBoxWindow()
	{
		// The open-box window gets the box type and its config id.
		MainSceneWindowManager.instance.openBoxWindow.ShowToOpenBox(boxType, boxData.m_Id);
	}

	private void ToShopConfirmWindow()
	{
		// Anything not priced in coins is treated as diamonds.
		bool isCoin = priceItemData.id == ItemId.crcy_coin;
		string title = I18NUtil.GetValue(isCoin ? "confirm_window_title_to_buy_coin" : "confirm_window_title_to_buy_diamond");
		string content = I18NUtil.GetValue(isCoin ? "confirm_window_content_to_buy_coin" : "confirm_window_content_to_buy_diamond");
		MainSceneWindowManager.instance.confirmWindowEx.Show(title, content, isCoin
			? new System.Action(MainSceneWindowManager.instance.shopWindow.ShowToCoin)
			: MainSceneWindowManager.instance.shopWindow.ShowToDiamond);
	}

	public override void HideWithAction(System.Action action)
	{
		// An action already pending is kept, so the first requested follow-up wins; Hide is called
		// either way.
		if (expectedRunnable == null)
		{
			expectedRunnable = action;
		}
		Hide();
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
