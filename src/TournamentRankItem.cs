/*
 * Fills one ranking row from a room user item and reports taps on its same-score marker.
 * UpdateData stores the item, sets rank, name, hole progress against maxHole and stroke count,
 * highlights the player's own row and toggles the marker. The click handler passes the stored item
 * and the row's local y to the action from SetClickSameScoreAction; Recycle clears both before
 * returning the row to the pool.
 */
using System;
using UnityEngine;
using com.golf.proto;

/// <summary>
/// One row of a tournament room ranking: rank, name, holes played and strokes; a marker offers the
/// same-score dialog when the next player has the same strokes.
/// </summary>
public class TournamentRankItem : MonoBehaviour
{
	public UILabel rankLabel;
	public UILabel nameLabel;
	public UILabel holeLabel;
	public UILabel scoreLabel;
	public GameObject selfBgGo;
	public GameObject sameScoreBtnGo;

	/// <summary>
	/// Kept out of Unity serialization, so it lives only at runtime.
	/// </summary>
	[NonSerialized]
	public CCExTournamentRoomUserItem exRoomUserItem;
	private Action<CCExTournamentRoomUserItem, float> clickSameScoreAction;

	void Awake()
	{
		UIEventListener.Get(sameScoreBtnGo).onClick = OnClickSameScore;
	}

	public void UpdateData(int index, int rank, int maxHole, CCExTournamentRoomUserItem item, bool sameWithNext, bool selfInNextRank, bool isShowSameScore)
	{
		exRoomUserItem = item;
		rankLabel.text = rank.ToString();
		nameLabel.text = item.SUserData.Name;
		holeLabel.text = StringUtil.GetNumProgress(item.UserItem.TScoreData.HoleCnt, maxHole);
		scoreLabel.text = item.UserItem.TScoreData.ClubCnt.ToString();
		NGUITools.SetActive(selfBgGo, IsEqualSelfId());
		// The marker needs both the caller's switch and a score equal to the next row's.
		NGUITools.SetActive(sameScoreBtnGo, isShowSameScore && sameWithNext);
	}

	public void SetClickSameScoreAction(Action<CCExTournamentRoomUserItem, float> action)
	{
		clickSameScoreAction = action;
	}

	public bool IsEqualSelfId()
	{
		return exRoomUserItem != null && exRoomUserItem.SUserData.Id.Equals(UserInfo.baseData.Id);
	}

	private void OnClickSameScore(GameObject go)
	{
		if (clickSameScoreAction != null)
		{
			clickSameScoreAction(exRoomUserItem, transform.localPosition.y);
		}
	}

	public void Recycle()
	{
		exRoomUserItem = null;
		clickSameScoreAction = null;
		SimpleObjectPool.Recycle(gameObject);
		NGUIUtil.NotifyParentHasChanged(transform);
	}
}
