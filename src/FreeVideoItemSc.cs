using UnityEngine;
using com.golf.proto;

/// <summary>
/// One reward-video slot: watching the video earns its reward, once per reset.
/// </summary>
public class FreeVideoItemSc : MonoBehaviour
{
	public UILabel slotLabel;
	public UILabel rewardLabel;
	public GameObject receivedGo;
	public GameObject watchBtnGo;
	public UILabel watchLabel;

	private CCFreeBonusItemState videoState;

	void Start()
	{
		UIEventListener.Get(watchBtnGo).onClick = OnClickBtn;
	}

	public void InitDefaultText()
	{
		watchLabel.text = I18NUtil.GetValue("watch_video_btn");
	}

	public void UpdateInfo(int slot, CCFreeBonusItemState videoState)
	{
		this.videoState = videoState;
		slotLabel.text = slot.ToString();
		rewardLabel.text = "X" + StringUtil.GetNumberWithComma(FreeBonusCfgData.GetDataById(videoState.Id).rewardsDataList[0].num);
		NGUITools.SetActive(receivedGo, videoState.State == (int)EnumCCFreeBonusItemState.ITEM_RECEIVED);
		NGUITools.SetActive(watchBtnGo, videoState.State == (int)EnumCCFreeBonusItemState.ITEM_SHOWING);
	}

	/// <summary>
	/// The reward is asked for only after a video has played, so nothing happens while no video
	/// is ready.
	/// </summary>
	public void OnClickBtn(GameObject go)
	{
		if (go == watchBtnGo && Platform.Instance().IsUnityAdsReady())
		{
			Platform.Instance().ShowUnityAds();
		}
	}
}
