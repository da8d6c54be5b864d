/*
 * Shows one recent replay round as a list row with favorite, rename and play buttons. UpdateInfo
 * must run before SetActiveEx, SyncInfo or any click, because they all read the stored replay
 * item. ItemShowTween turns the row on and fades it in, while ItemHideTween and Recycle stop that
 * fade before hiding or pooling the row. The favorite button sends a request, updates
 * GolfReplayInfo locally, then tells the replay info window.
 */
using UnityEngine;
using DG.Tweening;

public class RecentReplayOneRoundItemSc : MonoBehaviour {
	public GameObject collectBtnGo;
	public UISprite noCollectFlagSprite;
	public UISprite collectedFlagSprite;
	public UILabel roundDescLabel;
	public GameObject editBtnGo;
	public GameObject playBtnGo;

	private CCExContestItemLocal exContestItemLocal;
	private CCUserReplayItemLocal userReplayItemLocal;
	/// <summary>
	/// Reused buffer for the unfavorite request; it is cleared before each use so it holds only
	/// this row's CombId.
	/// </summary>
	private BetterList<string> tmpList = new BetterList<string>();

	private void Start()
	{
		// All three buttons share OnClickBtn, which tells them apart by comparing the clicked
		// GameObject.
		UIEventListener.Get(collectBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(editBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(playBtnGo).onClick = OnClickBtn;
	}
	
	private void Update()
	{
		
	}

	/// <summary>
	/// Only the name is drawn here; the favorite flags are drawn later by SetActiveEx or SyncInfo.
	/// </summary>
	public void UpdateInfo(CCExContestItemLocal exContestItemLocal, CCUserReplayItemLocal userReplayItemLocal)
	{
		this.exContestItemLocal = exContestItemLocal;
		this.userReplayItemLocal = userReplayItemLocal;

		roundDescLabel.text = userReplayItemLocal.Name;
	}

	public void SetActiveEx(bool value)
	{
		NGUITools.SetActive(gameObject, value);
		// Flags are refreshed only when showing, so a hidden row keeps whatever flags it last had.
		if (value)
		{
			NGUITools.SetActive(collectedFlagSprite.gameObject, userReplayItemLocal.Faved);
			NGUITools.SetActive(noCollectFlagSprite.gameObject, !userReplayItemLocal.Faved);
		}
	}

	public void ItemShowTween()
	{
		SetActiveEx(true);

		UIWidget itemWidget = transform.GetComponent<UIWidget>();
		// Stops any fade already registered under this widget, so a repeated show restarts from
		// transparent instead of stacking tweens.
		DOTween.Kill(itemWidget);
		itemWidget.color = new Color(1, 1, 1, 0);
		
		// Fades alpha from 0 to Color.white linearly over 0.3 seconds; SetId(itemWidget) matches
		// the id that Kill uses.
		DOTween.To(()=>
		           {
			return itemWidget.color;
		}, x=> itemWidget.color = x,
		           Color.white ,0.3f).SetEase(Ease.Linear).SetId(itemWidget);
	}
	
	public void ItemHideTween()
	{
		UIWidget itemWidget = gameObject.GetComponent<UIWidget>();
		// Stops a fade-in still running so it cannot keep changing the color after the row is
		// hidden.
		DOTween.Kill(itemWidget);
		NGUITools.SetActive(itemWidget.gameObject, false);
	}

	public void OnClickBtn(GameObject go)
	{
		if (go == collectBtnGo)
		{
			// The action flips the current Faved state: a favorited round is removed using a
			// one-element list, otherwise it is added by CombId.
			if (userReplayItemLocal.Faved)
			{
				tmpList.Clear();
				tmpList.Add(userReplayItemLocal.CombId);
				NetMgr.Instance().SendMsgHandle.UnFavoriteReplayRequest(tmpList);

				GolfReplayInfo.UnFavoriteRound(tmpList);
			}
			else
			{
				NetMgr.Instance().SendMsgHandle.FavoriteReplayRequest(userReplayItemLocal.CombId);
				GolfReplayInfo.FavoriteOneRound(exContestItemLocal, userReplayItemLocal);
			}

			// Runs after either branch so the replay window can react to the change.
			MainSceneWindowManager.instance.replayInfoWindow.ChangeRecentRoundFavCallBack();
		}
		else if (go == editBtnGo)
		{
			MainSceneWindowManager.instance.renameReplayWindow.Show(userReplayItemLocal);
		}
		else if (go == playBtnGo)
		{
			NetMgr.Instance().SendMsgHandle.GetReplayDataRequest(userReplayItemLocal.CombId);
		}
	}
	
	public void Recycle()
	{
		// Stops tweens on the widget before pooling, so a reused row does not carry on an old
		// fade.
		gameObject.GetComponent<UIWidget>().DOKill();
		SimpleObjectPool.Recycle(gameObject);
		NGUIUtil.NotifyParentHasChanged(transform);
	}

	/// <summary>
	/// Redraws the name and flags from the stored item without replacing it.
	/// </summary>
	public void SyncInfo()
	{
		roundDescLabel.text = userReplayItemLocal.Name;
		NGUITools.SetActive(collectedFlagSprite.gameObject, userReplayItemLocal.Faved);
		NGUITools.SetActive(noCollectFlagSprite.gameObject, !userReplayItemLocal.Faved);
	}
}
