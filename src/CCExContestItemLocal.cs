/*
 * Builds a local contest holder: replay items are copied from the message and ordered by ascending
 * Time, or a single copied replay is kept for the same contest.
 */
using com.golf.proto;
using UnityEngine;

public class CCExContestItemLocal
{
    public CCContestItem ContestItem;

    public BetterList<CCUserReplayItemLocal> UrItems = new BetterList<CCUserReplayItemLocal>();

    public CCExContestItemLocal(CCExContestItem ccExContestItem)
    {
        this.ContestItem = ccExContestItem.ContestItem;
        foreach (CCUserReplayItem item in ccExContestItem.UrItemsList)
        {
            this.UrItems.Add(new CCUserReplayItemLocal(item));
        }
        // Sorts by ascending Time, so replays at 300 and 100 end up as 100, 300.
        this.UrItems.Sort(new BetterList<CCUserReplayItemLocal>.CompareFunc(CCExContestItemLocal.ReplayItemLocalCompareFunc));
    }

    /// <summary>
    /// Copies the replay, so changing Faved here leaves the source item untouched.
    /// </summary>
    public CCExContestItemLocal(CCExContestItemLocal ccExContestItemLocal, CCUserReplayItemLocal userReplayItemLocal)
    {
        this.ContestItem = ccExContestItemLocal.ContestItem;
        this.UrItems.Add(new CCUserReplayItemLocal(userReplayItemLocal));
    }

    public static int ReplayItemLocalCompareFunc(CCUserReplayItemLocal left, CCUserReplayItemLocal right)
    {
        if (left.Time < right.Time)
        {
            return -1;
        }
        if (left.Time > right.Time)
        {
            return 1;
        }
        return 0;
    }
}
