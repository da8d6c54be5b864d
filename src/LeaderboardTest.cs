/*
 * Generates a fake leaderboard response for testing. The response has result 0, a status whose two
 * league states are both level 10, and 100 items in each of the two league lists. Each item has
 * league level 10 and a random score.
 */
using com.golf.proto;
using UnityEngine;

public class LeaderboardTest
{
    /// <summary>
    /// A counter seeded with the current time in milliseconds. Each generated user takes the next
    /// value as its name, so names are unique and increasing within a run.
    /// </summary>
    static long t = MyTimeUtil.CurrentTimeMillis();
    public static CCGetLeaderboardResponse Gen_CCGetLeaderboardResponse()
    {
        CCGetLeaderboardResponse.Builder resp = CCGetLeaderboardResponse.CreateBuilder()
            .SetResult(0)
            .SetStatus(Gen_CCLeaderboardStatus());
        for (int i = 0; i < 100; i++)
        {
            resp.AddLeagueItems(Gen_CCLeagueLeaderboardItem(10));
        }
        for (int i = 0; i < 100; i++)
        {
            resp.AddLwLeagueItems(Gen_CCLeagueLeaderboardItem(10));
        }
        // Sets the end time 10,000,000 ms after now, about 2.8 hours.
        resp.SetEndTime(MyTimeUtil.CurrentTimeMillis() + 10000000);
        return resp.Build();
    }

    public static CCLeaderboardStatus Gen_CCLeaderboardStatus()
    {
        CCLeagueLeaderboardState lwState = Gen_CCLeagueLeaderboardState(10, 10);
        CCLeagueLeaderboardState cwState = Gen_CCLeagueLeaderboardState(10, 10);
        return CCLeaderboardStatus.CreateBuilder()
            .SetLwLeagueState(lwState)
            .SetCwLeagueState(cwState)
            .Build();
    }

    public static CCLeagueLeaderboardState Gen_CCLeagueLeaderboardState(int startLeagueLv, int finalLeagueLv)
    {
       return CCLeagueLeaderboardState.CreateBuilder()
            .SetLeagueLv(startLeagueLv)
            .SetLeagueLvFinal(finalLeagueLv)
            .SetNeedShow(true)
            .SetIsValid(true)
            .SetIsRewarded(true)
            .SetWeekId(RandomUtil.random.Next(1, 10))
            .Build();
    }

    public static CCLeagueLeaderboardItem Gen_CCLeagueLeaderboardItem(int leagueLv)
    {
        CCSimpleUserData uData = Gen_CCSimpleUserData(leagueLv);
        int score = RandomUtil.random.Next(1, 500000);
        return CCLeagueLeaderboardItem.CreateBuilder()
            .SetSUserData(uData)
            .SetScore(score)
            .Build();
    }
    public static CCSimpleUserData Gen_CCSimpleUserData(int leagueLv)
    {
        t++;
        return CCSimpleUserData.CreateBuilder().SetName(t.ToString())
            .SetLeagueLv(leagueLv)
            .Build();
    }
     
}
