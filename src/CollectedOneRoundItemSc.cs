/*
 * Shows one saved replay's name and keeps a selection flag. The three buttons share one click
 * handler: select toggles the flag and tells the replay window, edit opens the rename window, and
 * play requests the replay data by its combined id.
 */
using UnityEngine;

/// <summary>
/// One favourite round in the replay screen: select it for deleting, rename it or play it.
/// </summary>
public class CollectedOneRoundItemSc : MonoBehaviour
{
	public UILabel roundDescLabel;
	public GameObject selectBtnGo;
	public GameObject selectedFlagGo;
	public GameObject editBtnGo;
	public GameObject playBtnGo;

	private CCUserReplayItemLocal userReplayItemLocal;
	private bool isSelect;

	void Awake()
	{
		UIEventListener.Get(selectBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(editBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(playBtnGo).onClick = OnClickBtn;
	}

	public void UpdateInfo(CCExContestItemLocal exContestItemLocal, CCUserReplayItemLocal userReplayItemLocal)
	{
		this.userReplayItemLocal = userReplayItemLocal;
		// Each refill starts unselected, so a reused item never carries over the previous replay's
		// selection.
		Select(false);
		SyncInfo();
	}

	public bool IsSelect()
	{
		return isSelect;
	}

	public void Select(bool value)
	{
		isSelect = value;
		NGUITools.SetActive(selectedFlagGo, value);
	}

	/// <summary>
	/// Reads only the name, so calling it again refreshes the label without touching the selection.
	/// </summary>
	public void SyncInfo()
	{
		roundDescLabel.text = userReplayItemLocal.Name;
	}

	public string GetCombId()
	{
		return userReplayItemLocal.CombId;
	}

	void OnClickBtn(GameObject go)
	{
		if (go == selectBtnGo)
		{
			Select(!isSelect);
			MainSceneWindowManager.instance.replayInfoWindow.SelectOneCollectRoundBallBack();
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
}
