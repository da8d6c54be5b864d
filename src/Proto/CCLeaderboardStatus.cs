/*
 * Carries two league leaderboard states, each an optional nested message under field numbers 1 and
 * 2. The getters substitute the nested type's DefaultInstance for an unset field, so readers never
 * see null. Each builder setter stores the given value and returns the builder, so calls can be
 * chained.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCLeaderboardStatus : GeneratedMessage<CCLeaderboardStatus, CCLeaderboardStatus.Builder>
    {
        [ProtoMember(1)] CCLeagueLeaderboardState lwLeagueState_;
        [ProtoMember(2)] CCLeagueLeaderboardState cwLeagueState_;

        public CCLeagueLeaderboardState LwLeagueState { get { return lwLeagueState_ ?? CCLeagueLeaderboardState.DefaultInstance; } }
        public CCLeagueLeaderboardState CwLeagueState { get { return cwLeagueState_ ?? CCLeagueLeaderboardState.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCLeaderboardStatus, Builder>
        {
            public Builder SetLwLeagueState(CCLeagueLeaderboardState v) { M.lwLeagueState_ = v; return this; }
            public Builder SetCwLeagueState(CCLeagueLeaderboardState v) { M.cwLeagueState_ = v; return this; }
        }
    }
}
