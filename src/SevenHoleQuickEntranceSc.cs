/*
 * Shows the seven-hole reward entry on the main screen. Until progress reaches its target, it
 * shows a label and a bar. After that, it shows a box icon picked by the user's league level. A
 * click opens the more-activity window preset to the seven-hole reward. HasSevenHoleTip reports
 * whether a tip should be shown.
 */
using UnityEngine;

using com.golf.proto;

public class SevenHoleQuickEntranceSc : MonoBehaviour {
	public GameObject prgrsContainer;
	public UILabel prgrsLabel;
	public UIProgressBar prgrsBar;

	public GameObject finishContainer;
	public UISprite boxSprite;

	private void Awake()
	{
		UIEventListener.Get(gameObject).onClick = OnClickGo;
	}

	private void Start () {
	
	}
	
	public void UpdateInfo()
	{
		CCSevenHoleRewardStatus sevenHoleStatusData = SevenHoleInfo.GetSevenHoleRewardStatus();
		// For example, Progress 3 and Target 7 show the progress view, while Progress 7 shows the
		// finish view.
		if (sevenHoleStatusData.Progress < sevenHoleStatusData.Target)
		{
			NGUITools.SetActive(finishContainer, false);

			NGUITools.SetActive(prgrsContainer, true);
			prgrsLabel.text = StringUtil.GetNumProgress(sevenHoleStatusData.Progress, sevenHoleStatusData.Target);
			// Multiplying by 1.0f forces float division; with 3 and 7 the bar gets about 0.43
			// instead of integer 0.
			prgrsBar.value = sevenHoleStatusData.Progress * 1.0f / sevenHoleStatusData.Target;
		}
		else
		{
			NGUITools.SetActive(finishContainer, true);
			NGUITools.SetActive(prgrsContainer, false);

			SevenHoleBoxCfgData sevenHoleBoxCfgData = SevenHoleBoxCfgData.GetDataByOffset(UserInfo.baseData.LeagueLv);
			BoxInfoUtil.UpdateBoxAtlasAndSpriteName(boxSprite, sevenHoleBoxCfgData.m_IconId);
			// Caps the icon height at 36 after its atlas and sprite are set.
			NGUIUtil.ReSizeIconWithMaxHeight(boxSprite, 36);
		}
	}

	/// <summary>
	/// Returns true only when the setting allows it, status data exists and OwnCnt is above zero;
	/// existence is checked before the status is read.
	/// </summary>
	public bool HasSevenHoleTip()
	{
		if (GameData.Instance().settingData.isNotify_SevenHole == false)
		{
			return false;
		}
		if (SevenHoleInfo.HasSevenHoleRewardStatus() == false)
		{
			return false;
		}
		if (SevenHoleInfo.GetSevenHoleRewardStatus().OwnCnt <= 0)
		{
			return false;
		}
		return true;
	}

	private void Update () {
	
	}

	public void OnClickGo(GameObject go)
	{
		// The tab type is set before the main window hides, so the activity window opens on it.
		MoreActivityWindow.SetClickShowType(MoreActivityTipType.SevenHoleReward);
		MainSceneWindowManager.instance.gameMainWindow.HideToMoreActivityWindow();
	}
}
