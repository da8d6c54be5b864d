/*
 * Carries a leaderboard reply: a result code, a nested status, two separate lists of league
 * entries under tags 3 and 4, and an end time held as a 64-bit integer. Each list has its own
 * Count property and indexed getter. Both lists start empty, so their counts read 0 when nothing
 * was sent. The Builder mirrors every field with a setter, a list accessor or an adder, and each
 * returns the Builder so calls chain.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetLeaderboardResponse : GeneratedMessage<CCGetLeaderboardResponse, CCGetLeaderboardResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] CCLeaderboardStatus status_;
        [ProtoMember(3)] PopsicleList<CCLeagueLeaderboardItem> leagueItems_ = new PopsicleList<CCLeagueLeaderboardItem>();
        /// <summary>
        /// Same element type as leagueItems_ but a different tag, so an entry added to one list
        /// never appears in the other. GetLwLeagueItems(i) needs i below LwLeagueItemsCount.
        /// </summary>
        [ProtoMember(4)] PopsicleList<CCLeagueLeaderboardItem> lwLeagueItems_ = new PopsicleList<CCLeagueLeaderboardItem>();
        [ProtoMember(5)] long? endTime_;

        public int Result { get { return result_ ?? 0; } }
        public CCLeaderboardStatus Status { get { return status_ ?? CCLeaderboardStatus.DefaultInstance; } }
        public IList<CCLeagueLeaderboardItem> LeagueItemsList { get { return leagueItems_; } }
        public int LeagueItemsCount { get { return leagueItems_.Count; } }
        public CCLeagueLeaderboardItem GetLeagueItems(int i) { return leagueItems_[i]; }
        public IList<CCLeagueLeaderboardItem> LwLeagueItemsList { get { return lwLeagueItems_; } }
        public int LwLeagueItemsCount { get { return lwLeagueItems_.Count; } }
        public CCLeagueLeaderboardItem GetLwLeagueItems(int i) { return lwLeagueItems_[i]; }
        /// <summary>
        /// An absent end time reads as 0, so this getter cannot tell an unset time from an explicit
        /// zero.
        /// </summary>
        public long EndTime { get { return endTime_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCGetLeaderboardResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetStatus(CCLeaderboardStatus v) { M.status_ = v; return this; }
            public IPopsicleList<CCLeagueLeaderboardItem> LeagueItemsList { get { return M.leagueItems_; } }
            public Builder AddLeagueItems(CCLeagueLeaderboardItem v) { M.leagueItems_.Add(v); return this; }
            public IPopsicleList<CCLeagueLeaderboardItem> LwLeagueItemsList { get { return M.lwLeagueItems_; } }
            public Builder AddLwLeagueItems(CCLeagueLeaderboardItem v) { M.lwLeagueItems_.Add(v); return this; }
            public Builder SetEndTime(long v) { M.endTime_ = v; return this; }
        }
    }
}
