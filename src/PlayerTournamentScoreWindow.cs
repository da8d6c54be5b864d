/*
 * Shows one player's tournament score card. Show fills the labels from the player's score data and
 * from the maximum hole count of the tournament type, then tweens the frame in. Back tweens the
 * frame out.
 */
using UnityEngine;
using com.golf.proto;

/// <summary>
/// One player's score card in a tournament round: holes played, strokes, the counts of each
/// result and the brilliant points they give.
/// </summary>
public class PlayerTournamentScoreWindow : BaseWindow
{
	public GameObject infoFrameGo;
	public GameObject closeBtnGo;
	public UILabel nameLabel;
	public UILabel holeLabel;
	public UILabel scoreLabel;
	public UILabel albsLabel;
	public UILabel eagleLabel;
	public UILabel birdLabel;
	public UILabel parLabel;
	public UILabel pointLabel;

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(closeBtnGo).onClick = OnClickClose;
	}

	public void Show(CCTournamentState tnmtState, CCExTournamentRoomUserItem item, bool isShowPoint)
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			// The counts come from the user item's score data, and the name comes from SUserData.
			CCTournamentSocreData scoreData = item.UserItem.TScoreData;
			nameLabel.text = item.SUserData.Name;
			// This shows holes played against the type's maximum, for example 3 played on an
			// 18-hole type.
			holeLabel.text = StringUtil.GetNumProgress(scoreData.HoleCnt, TnmtTypeCfgData.GetData(tnmtState.Type).m_MaxHoleNum);
			scoreLabel.text = scoreData.ClubCnt.ToString();
			albsLabel.text = scoreData.AlbsCnt.ToString();
			eagleLabel.text = scoreData.EagleCnt.ToString();
			birdLabel.text = scoreData.BirdCnt.ToString();
			parLabel.text = scoreData.ParCnt.ToString();
			// When isShowPoint is false the label is hidden, but its points are still computed
			// below.
			NGUITools.SetActive(pointLabel.gameObject, isShowPoint);
			pointLabel.text = TournamentInfo.GetBrilliantPoint(scoreData).ToString();
			DoTweenUtil.FrameShowTween(infoFrameGo.transform, OnFinishAppearing);
		}
	}

	void OnClickClose(GameObject go)
	{
		Back();
	}

	public override void Back()
	{
		// Back proceeds only while expectedRunnable is null, and it sets expectedRunnable before
		// hiding, so a repeated click right after does nothing.
		if (expectedRunnable == null && IsWindowTouchable() && IsHideAble())
		{
			expectedRunnable = NullExpectedRunnable;
			BaseHide();
			DoTweenUtil.FrameHideTween(infoFrameGo.transform, OnFinishDisappearing);
		}
	}
}
