using UnityEngine;
using com.golf.proto;

/// <summary>
/// The dialog beside a row whose strokes equal the next player's: it tells how the tie is broken
/// by each player's brilliant points. A second tap on the same row closes it.
/// </summary>
public class TnmtInfoWindowSameScoreDialogScript : MonoBehaviour
{
	public UILabel titleLabel;
	public UILabel p1NameLabel;
	public UILabel p1PointLabel;
	public UILabel p2NameLabel;
	public UILabel p2PointLabel;

	private CCExTournamentRoomUserItem shownItem;

	public void InitDefaultTexts()
	{
		titleLabel.text = I18NUtil.GetValue("tnmt_same_score_title");
	}

	public void InitForHide()
	{
		Hide();
	}

	public bool IsVisible()
	{
		return gameObject.activeSelf;
	}

	public void Hide()
	{
		shownItem = null;
		NGUITools.SetActive(gameObject, false);
	}

	public void PrepareToShowOrHide(CCTournamentState tnmtState, CCExTournamentRoomUserItem p1Item, CCExTournamentRoomUserItem p2Item, float itemCenterY)
	{
		if (IsVisible() && shownItem == p1Item)
		{
			Hide();
			return;
		}
		shownItem = p1Item;
		p1NameLabel.text = p1Item.SUserData.Name;
		p1PointLabel.text = TournamentInfo.GetBrilliantPoint(p1Item.UserItem.TScoreData).ToString();
		p2NameLabel.text = p2Item.SUserData.Name;
		p2PointLabel.text = TournamentInfo.GetBrilliantPoint(p2Item.UserItem.TScoreData).ToString();
		Vector3 pos = transform.localPosition;
		pos.y = itemCenterY;
		transform.localPosition = pos;
		NGUITools.SetActive(gameObject, true);
	}
}
