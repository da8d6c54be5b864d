using com.golf.proto;

/// <summary>
/// The league leaderboard status the server last sent.
/// </summary>
public class LeaderboardInfo
{
    static CCLeaderboardStatus leaderboardStatus = CCLeaderboardStatus.DefaultInstance;

    public static void SyncGetLeaderboardResponse(CCGetLeaderboardResponse resp)
    {
        if (resp.Result == ResultCode.ok)
        {
            leaderboardStatus = resp.Status;
        }
    }

    public static CCLeaderboardStatus GetLeaderboardStatus()
    {
        return leaderboardStatus;
    }
}
