/*
 * Pairs a user summary with an integer score for one leaderboard row. Score falls back to 0 when
 * unset, so a missing score and an explicit 0 read the same through Score; SUserData falls back to
 * CCSimpleUserData.DefaultInstance.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCLeagueLeaderboardItem : GeneratedMessage<CCLeagueLeaderboardItem, CCLeagueLeaderboardItem.Builder>
    {
        [ProtoMember(1)] CCSimpleUserData sUserData_;
        [ProtoMember(2)] int? score_;

        public CCSimpleUserData SUserData { get { return sUserData_ ?? CCSimpleUserData.DefaultInstance; } }
        public int Score { get { return score_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCLeagueLeaderboardItem, Builder>
        {
            public Builder SetSUserData(CCSimpleUserData v) { M.sUserData_ = v; return this; }
            public Builder SetScore(int v) { M.score_ = v; return this; }
        }
    }
}
