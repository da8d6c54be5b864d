/// <summary>
/// Holds one-time flags and first-day counters for a player, stored under prefsKey and written out
/// through SaveWithFlush. Daily reward state lives in seven separate flags, one for each day index
/// from 0 to 6. Free-coin collections and video views are counted only during the first 86400000 ms
/// (24 hours) after firstOpenGameTime. Once that window has passed, the next Add or CheckSend call
/// reports each total to analytics a single time. A per-counter flag blocks any repeat report.
/// </summary>
public class FirstEventData : RWData
{
    public static readonly string prefsKey = "FirstEventData";

    public bool hasShowAchWindow;
    public bool hasCollectAchReward;
    public bool hasShowRankWindow;
    public bool hasCollectLeagueRankReward;
    public bool hasCollectWorldRankReward;
    public bool hasCollectTnmtRankReward;
    public bool hasClickShowPrmtWindow;
    public bool hasFirstLoading;
    public bool hasFirstLoadingFinish;
    public bool hasFirstPvP;
    public bool hasFirstPVPGameResult;
    public bool hasFirstShowSignUpTnmtWindow;
    public bool hasSignUpTnmt;
    public bool hasLogFirstPlayTime;
    public bool hasShowFreeRewardWindow;

    public bool hasCollectDailyReward_0;
    public bool hasCollectDailyReward_1;
    public bool hasCollectDailyReward_2;
    public bool hasCollectDailyReward_3;
    public bool hasCollectDailyReward_4;
    public bool hasCollectDailyReward_5;
    public bool hasCollectDailyReward_6;

    public long firstOpenGameTime;
    public int collectFreeCoinCount;
    public int viewVideoCount;
    public bool hasSendFreeCoinCount;
    public bool hasSendViewVideoCount;

    /// <summary>
    /// An index outside 0 to 6 returns true, so callers treat it as already collected.
    /// </summary>
    public bool HasCollectDailyReward(int dayIndex)
    {
        switch (dayIndex)
        {
            case 0: return hasCollectDailyReward_0;
            case 1: return hasCollectDailyReward_1;
            case 2: return hasCollectDailyReward_2;
            case 3: return hasCollectDailyReward_3;
            case 4: return hasCollectDailyReward_4;
            case 5: return hasCollectDailyReward_5;
            case 6: return hasCollectDailyReward_6;
            default: return true;
        }
    }
    /// <summary>
    /// An index outside 0 to 6 changes nothing.
    /// </summary>
    public void SetCollectDailyReward(int dayIndex)
    {
        switch (dayIndex)
        {
            case 0: hasCollectDailyReward_0 = true; break;
            case 1: hasCollectDailyReward_1 = true; break;
            case 2: hasCollectDailyReward_2 = true; break;
            case 3: hasCollectDailyReward_3 = true; break;
            case 4: hasCollectDailyReward_4 = true; break;
            case 5: hasCollectDailyReward_5 = true; break;
            case 6: hasCollectDailyReward_6 = true; break;
        }
    }

    /// <summary>
    /// Counting is inclusive at exactly 86400000 ms. After that the count stops growing, and the
    /// check below may send the total it has reached.
    /// </summary>
    public void AddCollectCoinCount()
    {
        if (MyTimeUtil.CurrentTimeMillis() - firstOpenGameTime <= 86400000L)
        {
            collectFreeCoinCount++;
        }
        CheckSendCollectCoinCountFirstDay();
    }

    /// <summary>
    /// The flag is set before the call, so the total is reported at most once. It also stays
    /// reported only if the data is saved afterwards.
    /// </summary>
    public void CheckSendCollectCoinCountFirstDay()
    {
        if (MyTimeUtil.CurrentTimeMillis() - firstOpenGameTime > 86400000L)
        {
            if (!hasSendFreeCoinCount)
            {
                hasSendFreeCoinCount = true;
                FlurryUtil.FreeReward_FirstDayCollectCoinCnt(collectFreeCoinCount);
            }
        }
    }

    /// <summary>
    /// Follows the same window rule as the coin count. For example, a view at 90000000 ms past
    /// first open is not counted, but it triggers the one-time report.
    /// </summary>
    public void AddViewVideoCount()
    {
        if (MyTimeUtil.CurrentTimeMillis() - firstOpenGameTime <= 86400000L)
        {
            viewVideoCount++;
        }
        CheckSendViewVideoCountFirstDay();
    }

    public void CheckSendViewVideoCountFirstDay()
    {
        if (MyTimeUtil.CurrentTimeMillis() - firstOpenGameTime > 86400000L)
        {
            if (!hasSendViewVideoCount)
            {
                hasSendViewVideoCount = true;
                FlurryUtil.FreeReward_FirstDayViewVideoCnt(viewVideoCount);
            }
        }
    }
    /// <summary>
    /// Writes the fields under prefsKey, then PlayerPrefs.Save flushes the stored preferences to
    /// disk immediately.
    /// </summary>
    public void SaveWithFlush()
    {
        this.Save(prefsKey);
        UnityEngine.PlayerPrefs.Save();
    }
}
