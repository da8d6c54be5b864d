/*
 * Drives one match row in the recent-replay list. UpdateInfo stores the match data and its index
 * and writes the first round's time; a click passes the row to the action set through
 * SetOnClickAction. ShowChildRoundItem and HideChildRoundItem return a duration, and
 * GetShowMoveDis and GetHideMoveDis a distance, for the caller to shift neighbouring rows. Round
 * rows come from SimpleObjectPool and go back through their own Recycle, while childRoundState
 * records whether they are out.
 */
using System;
using UnityEngine;

/// <summary>
/// One recent match in the replay screen; a click opens or closes its round rows below it.
/// </summary>
public class RecentReplayOneMatchItemSc : MonoBehaviour
{
	/// <summary>
	/// The two values of childRoundState: rounds hidden or shown.
	/// </summary>
	public const int NO_ROUND_ITEM = 0;
	public const int DISPLAY_ROUND_ITEM = 1;
	/// <summary>
	/// Vertical spacing of round rows, used for both spawn positions and move distances.
	/// </summary>
	private const float round_item_height = 80f;
	private const float round_item_anim_time = 0.3f;

	public UILabel matchDescLabel;
	public Transform roundContainerTf;

	public int matchItemIndex;
	public int childRoundState = NO_ROUND_ITEM;

	private CCExContestItemLocal exContestItemLocal;
	private Action<RecentReplayOneMatchItemSc> onClickAction;
	/// <summary>
	/// Scratch list reused by SetNoRoundItem to hold the round rows while they are recycled.
	/// </summary>
	private BetterList<GameObject> tmpList = new BetterList<GameObject>();

	void Awake()
	{
		// Registered in Awake, so a pooled row keeps its click hook across reuse.
		UIEventListener.Get(gameObject).onClick = OnClickItem;
	}

	public void UpdateInfo(int index, CCExContestItemLocal exContestItemLocal)
	{
		matchItemIndex = index;
		this.exContestItemLocal = exContestItemLocal;
		UpdateTimeLabel();
	}

	void UpdateTimeLabel()
	{
		BetterList<CCUserReplayItemLocal> urItems = exContestItemLocal.UrItems;
		// The first round's time labels the match; a match with no rounds gets an empty label.
		matchDescLabel.text = urItems.size > 0 ? MyTimeUtil.GetLocalTime(urItems[0].Time) : "";
	}

	public void SetOnClickAction(Action<RecentReplayOneMatchItemSc> action)
	{
		onClickAction = action;
	}

	void OnClickItem(GameObject go)
	{
		if (onClickAction != null)
		{
			onClickAction(this);
		}
	}

	/// <summary>
	/// Spawns a row per round under the match and returns the time their fade-in takes.
	/// </summary>
	public float ShowChildRoundItem()
	{
		childRoundState = DISPLAY_ROUND_ITEM;
		GameObject prefab = MainSceneWindowManager.instance.replayInfoWindow.matchOneRoundPrefab;
		for (int i = 0; i < exContestItemLocal.UrItems.size; i++)
		{
			// Row i sits (i + 1) × 80 below the match: row 0 at y -80, row 2 at y -240.
			GameObject roundGo = SimpleObjectPool.Spawn(prefab, roundContainerTf, new Vector3(0, -(i + 1) * round_item_height, 0));
			RecentReplayOneRoundItemSc roundSc = roundGo.GetComponent<RecentReplayOneRoundItemSc>();
			roundSc.UpdateInfo(exContestItemLocal, exContestItemLocal.UrItems[i]);
			roundSc.ItemShowTween();
		}
		// A fixed duration, whatever the round count.
		return round_item_anim_time;
	}

	public float HideChildRoundItem()
	{
		SetNoRoundItem();
		return round_item_anim_time;
	}

	public float GetShowMoveDis()
	{
		// Total height of the round rows: 3 rounds give 3 × 80 = 240.
		return exContestItemLocal.UrItems.size * round_item_height;
	}

	public float GetHideMoveDis()
	{
		// Hiding moves back by the same distance, since it removes the same rows.
		return GetShowMoveDis();
	}

	public void SetNoRoundItem()
	{
		childRoundState = NO_ROUND_ITEM;
		// Children are copied out first and recycled from the copy, so the walk does not depend on
		// what Recycle does to the container.
		tmpList.Clear();
		for (int i = 0; i < roundContainerTf.childCount; i++)
		{
			tmpList.Add(roundContainerTf.GetChild(i).gameObject);
		}
		for (int i = 0; i < tmpList.size; i++)
		{
			tmpList[i].GetComponent<RecentReplayOneRoundItemSc>().Recycle();
		}
		// Cleared again so the list keeps no references to recycled rows.
		tmpList.Clear();
	}

	public void SyncInfo()
	{
		for (int i = 0; i < roundContainerTf.childCount; i++)
		{
			roundContainerTf.GetChild(i).GetComponent<RecentReplayOneRoundItemSc>().SyncInfo();
		}
	}

	public void Recycle()
	{
		// Rounds go back to the pool before the row itself, and then the parent is told its layout
		// changed.
		SetNoRoundItem();
		SimpleObjectPool.Recycle(gameObject);
		NGUIUtil.NotifyParentHasChanged(transform);
	}
}
