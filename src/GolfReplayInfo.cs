/*
 * Holds the replay lists in static state. SyncGetContestRecordResp refills both lists from a
 * successful server response and then tells ReplayInfoWindow, and the getters read the lists by
 * index. Favouring, unfavouring and renaming edit the local copies in place, so the lists follow
 * the user's changes without a new fetch. A successful replay-data response hands the recorded
 * operations to the strike and move helpers, marks the next scene as a replay and loads the game
 * scene. Clear resets everything, and HaveContestRecordData reports false until the next good
 * response.
 */
using com.golf.proto;
using UnityEngine;

/// <summary>
/// The replay records: recent matches with their rounds, and the favourite rounds.
/// </summary>
public class GolfReplayInfo
{
	static bool hasContestRecordData = false;
	static BetterList<CCExContestItemLocal> recentMatchList = new BetterList<CCExContestItemLocal>();
	static BetterList<CCExContestItemLocal> favContestList = new BetterList<CCExContestItemLocal>();

	public static void SyncGetContestRecordResp(CCGetContestRecordResponse resp)
	{
		// A failed response leaves the previous lists and the flag as they were.
		if (resp.Result != ResultCode.ok)
		{
			return;
		}
		// Both lists are emptied before the refill, so a response replaces the old records rather
		// than appending to them.
		recentMatchList.Clear();
		favContestList.Clear();
		foreach (CCExContestItem item in resp.RecentItemsList)
		{
			recentMatchList.Add(new CCExContestItemLocal(item));
		}
		foreach (CCExContestItem item in resp.FavItemsList)
		{
			favContestList.Add(new CCExContestItemLocal(item));
		}
		hasContestRecordData = true;
		// The flag is set before the window is told, so the data is already marked present when
		// the window is notified.
		ReplayInfoWindow.NotifyReceiveData();
	}

	/// <summary>
	/// The round's stroke is played in the match scene.
	/// </summary>
	public static void SyncGetReplayDataResp(CCGetReplayDataResponse resp)
	{
		if (resp.Result != ResultCode.ok)
		{
			return;
		}
		// Both helpers get the same recorded data, and scenePlayType is set before the level load
		// starts.
		GolfStrickInfo.CalculateReplayOperateData(resp.Data);
		GolfMoveInfo.CalculateReplayOperateData(resp.Data);
		LoadingSceneLogic.scenePlayType = ScenePlayType.replay;
		Application.LoadLevel(SceneNameUtil.game_scene);
	}

	public static bool HaveContestRecordData()
	{
		return hasContestRecordData;
	}

	// Emptied when another profile is loaded: the next replay screen asks again.
	public static void Clear()
	{
		hasContestRecordData = false;
		recentMatchList.Clear();
		favContestList.Clear();
	}

	public static int GetRecentLocalMatchCount()
	{
		return recentMatchList.size;
	}

	public static CCExContestItemLocal GetRecentLocalMatch(int index)
	{
		// The index must lie in 0 to GetRecentLocalMatchCount() - 1, because nothing here checks
		// it.
		return recentMatchList[index];
	}

	public static int GetFavLocalContestCount()
	{
		return favContestList.size;
	}

	public static CCExContestItemLocal GetFavLocalExContestItem(int index)
	{
		return favContestList[index];
	}

	public static void FavoriteOneRound(CCExContestItemLocal exContestItemLocal, CCUserReplayItemLocal userReplayItemLocal)
	{
		userReplayItemLocal.Faved = true;
		// Each call appends its own entry, built from the contest and this one round.
		favContestList.Add(new CCExContestItemLocal(exContestItemLocal, userReplayItemLocal));
	}

	/// <summary>
	/// The rounds leave the favourites (a contest without rounds goes too) and their recent rows
	/// show them unfavoured.
	/// </summary>
	public static void UnFavoriteRound(BetterList<string> combIds)
	{
		// Rebuilds the favourites into a new list: each contest keeps only the rounds whose CombId
		// is not in combIds, and a contest left empty is dropped. For example, a contest with
		// rounds A and B stays with B for combIds {A}, and goes for {A, B}. The surviving contests
		// keep their order.
		BetterList<CCExContestItemLocal> oldFavList = favContestList;
		favContestList = new BetterList<CCExContestItemLocal>();
		for (int i = 0; i < oldFavList.size; i++)
		{
			BetterList<CCUserReplayItemLocal> urItems = oldFavList[i].UrItems;
			// The contest gets a fresh round list, which is refilled with the rounds that are
			// kept.
			oldFavList[i].UrItems = new BetterList<CCUserReplayItemLocal>();
			for (int m = 0; m < urItems.size; m++)
			{
				if (!combIds.Contains(urItems[m].CombId))
				{
					oldFavList[i].UrItems.Add(urItems[m]);
				}
			}
			if (oldFavList[i].UrItems.size > 0)
			{
				favContestList.Add(oldFavList[i]);
			}
		}
		// Recent rows are only flagged as unfavoured, never removed.
		ForEachRound(recentMatchList, item => { if (combIds.Contains(item.CombId)) item.Faved = false; });
	}

	public static void RenameOneRound(string combId, string name)
	{
		// Both lists are walked, since a round can show in the recent matches and in the
		// favourites.
		System.Action<CCUserReplayItemLocal> rename = item => { if (item.CombId == combId) item.Name = name; };
		ForEachRound(recentMatchList, rename);
		ForEachRound(favContestList, rename);
	}

	static void ForEachRound(BetterList<CCExContestItemLocal> list, System.Action<CCUserReplayItemLocal> action)
	{
		// Visits every round of every contest, in list order.
		for (int i = 0; i < list.size; i++)
		{
			for (int m = 0; m < list[i].UrItems.size; m++)
			{
				action(list[i].UrItems[m]);
			}
		}
	}
}
