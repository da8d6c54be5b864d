/*
 * Shows one promotion in a popup over a black backdrop. Awake creates three layout prefabs once,
 * and the m_UIType value from the promotion's config decides which one is shown. Each way out
 * first stores in expectedRunnable the action to follow the hide: nothing, opening the reward-box
 * window with stored rewards, or a confirm prompt that leads toward the shop's gem section. The
 * first show sends an analytics event, guarded by a flag on GameData's first-event data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using com.golf.proto;

public class SinglePrmtWidnow : BaseWindow
{
	public GameObject closeBtnGo;
	public GameObject prmtParentGo;
	public GameObject multiRewardsPrmtPfb;
	public GameObject goldPrmtPfb;
	public GameObject oneImgPrmtPfb;
	private MultiRewardsPrmtWindowItemSc multiRewardsPrmtWindowItemSc;
	private GoldPrmtWindowItemSc goldPrmtWindowItemSc;
	private OneImgPrmtWindowItemSc oneImgPrmtWindowItemSc;
	public Transform animNodeTF;
	public UIWidget blackBgWd;
	
	private CCPromotionItem ccPrmtItem;
	private PrmtBaseData prmtBaseData;
	
	/// <summary>
	/// Rewards kept by HideToOpenBoxWindow for ReadyToOpenBoxWindow to pass on.
	/// </summary>
	private IList<CCRewardItem> rewardItems;
	
	protected override void Awake()
	{
		base.Awake();
		multiRewardsPrmtWindowItemSc = NGUITools.AddChild(prmtParentGo, multiRewardsPrmtPfb)
			.GetComponent<MultiRewardsPrmtWindowItemSc>();
		goldPrmtWindowItemSc = NGUITools.AddChild(prmtParentGo, goldPrmtPfb)
			.GetComponent<GoldPrmtWindowItemSc>();
		oneImgPrmtWindowItemSc = NGUITools.AddChild(prmtParentGo, oneImgPrmtPfb).GetComponent<OneImgPrmtWindowItemSc>();
	}
	
	public override void Start()
	{
		base.Start();
		UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
	}
	
	public void Show(CCPromotionItem ccPrmtItem)
	{
		if(IsShowAble())
		{
			BaseShow();
			InitWindow(ccPrmtItem);
			
			PlayWindowShowAnim();
			
			FirstEventData fData = GameData.Instance().firstEventData;
			// The flag is set before the event is sent, so the event goes out only while the flag
			// is unset.
			if(!fData.hasClickShowPrmtWindow)
			{
				fData.hasClickShowPrmtWindow = true;
				FlurryUtil.Promotion_ShowPrmt();
			}
		}
	}
	
	public void Hide()
	{
		if(IsHideAble())
		{
			BaseHide();
			PlayWindowHideAnim();
		}
	}
	
	private void InitWindow(CCPromotionItem ccPrmtItem)
	{
		InitBaseWindow();
		this.ccPrmtItem = ccPrmtItem;
		// Type 12 loads the trigger gift config, 13 and 14 the common gift config that the layouts
		// read for them; other types keep the prmtBaseData from the previous show.
		switch (ccPrmtItem.Type)
		{
		case (int)EnumPmtItemType.TriggerGiftPackage:
			prmtBaseData = TriggerGiftPkgCfgData.GetDataById(ccPrmtItem.Id);
			break;
		case (int)EnumPmtItemType.ComGiftPackage:
		case 14:
			prmtBaseData = ComPmtGiftPkgCfgData.GetDataById(ccPrmtItem.Id);
			break;
		}
		// The values 1, 0 and 2 each enable exactly one layout and fill it from the promotion
		// item; any other value leaves the layouts' visibility as it was.
		if(prmtBaseData.m_UIType == 1)
		{
			NGUITools.SetActive(multiRewardsPrmtWindowItemSc.gameObject, true);
			NGUITools.SetActive(goldPrmtWindowItemSc.gameObject, false);
			NGUITools.SetActive(oneImgPrmtWindowItemSc.gameObject, false);
			multiRewardsPrmtWindowItemSc.UpdateInfo(ccPrmtItem);
		}
		else if(prmtBaseData.m_UIType == 0)
		{
			NGUITools.SetActive(multiRewardsPrmtWindowItemSc.gameObject, false);
			NGUITools.SetActive(goldPrmtWindowItemSc.gameObject, true);
			NGUITools.SetActive(oneImgPrmtWindowItemSc.gameObject, false);
			goldPrmtWindowItemSc.UpdateInfo(ccPrmtItem);
		}
		else if(prmtBaseData.m_UIType == 2)
		{
			NGUITools.SetActive(multiRewardsPrmtWindowItemSc.gameObject, false);
			NGUITools.SetActive(goldPrmtWindowItemSc.gameObject, false);
			NGUITools.SetActive(oneImgPrmtWindowItemSc.gameObject, true);
			oneImgPrmtWindowItemSc.UpdateInfo(ccPrmtItem);
		}
	}

	private void PlayWindowShowAnim()
	{
		DoTweenUtil.FrameShowTween(animNodeTF, OnFinishShowAnim, false);
		DoTweenUtil.BlackBgShowTween(blackBgWd, false);
	}
	
	private void PlayWindowHideAnim()
	{
		DoTweenUtil.FrameHideTween(animNodeTF, OnFinishHideAnim);
		DoTweenUtil.BlackBgHideTween(blackBgWd);
	}
	
	private void OnFinishShowAnim()
	{
		OnFinishAppearing();
	}
	
	private void OnFinishHideAnim()
	{
		OnFinishDisappearing();
	}
	
	private void Update()
	{
	}
	
	public void OnClickBtn(GameObject go)
	{
		// Ignored while another exit is pending, so a second tap during the hide tween does
		// nothing.
		if(go == closeBtnGo && expectedRunnable == null)
		{
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}
	
	/// <summary>
	/// Always replaces any pending action with opening the box window.
	/// </summary>
	public void HideToOpenBoxWindow(IList<CCRewardItem> rdItems)
	{
		rewardItems = rdItems;
		expectedRunnable = ReadyToOpenBoxWindow;
		Hide();
	}
	
	private void ReadyToOpenBoxWindow()
	{
		// Null or empty rewards open nothing.
		if(rewardItems != null && rewardItems.Count > 0)
		{
			MainSceneWindowManager.instance.openBoxWindow.Show(rewardItems);
		}
	}

	public override void Back ()
	{
		if(IsWindowTouchable() && expectedRunnable == null)
		{
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}
	
	public void HideToShopConfirmWindow()
	{
		if(expectedRunnable == null)
		{
			expectedRunnable = ToShopConfirmWindow;
			Hide();
		}
	}
	
	private void ToShopConfirmWindow()
	{
		string title = I18NUtil.GetValue("confirm_window_title_to_buy_diamond");
		string content = I18NUtil.GetValue("confirm_window_content_to_buy_diamond");
		// ToShopWindowDiamond is the only callback given to the confirm window; the remaining
		// arguments are null.
		MainSceneWindowManager.instance.confirmWindowEx.Show(title, content, ToShopWindowDiamond, null, null, null);
	}
	
	private void ToShopWindowDiamond()
	{
		MainSceneWindowManager.instance.gameMainWindow.HideToShopWindowDiamond();
	}
	
	/// <summary>
	/// Closes with no follow-up action and replaces any pending one.
	/// </summary>
	public void JustHide()
	{
		expectedRunnable = NullExpectedRunnable;
		Hide();
	}
}
