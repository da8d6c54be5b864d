/*
 * Holds one league's leaderboard state as six optional scalars with protobuf field numbers 1 to 6.
 * Each getter maps an unset field to 0 or false, so callers cannot tell a value that was never
 * sent from an explicit zero or false.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCLeagueLeaderboardState : GeneratedMessage<CCLeagueLeaderboardState, CCLeagueLeaderboardState.Builder>
    {
        /// <summary>
        /// The numbers in ProtoMember identify each field on the wire; renumbering or reusing one
        /// breaks decoding of data written with the old numbers.
        /// </summary>
        [ProtoMember(1)] int? leagueLv_;
        [ProtoMember(2)] int? leagueLvFinal_;
        [ProtoMember(3)] bool? needShow_;
        [ProtoMember(4)] bool? isValid_;
        [ProtoMember(5)] bool? isRewarded_;
        [ProtoMember(6)] int? weekId_;

        public int LeagueLv { get { return leagueLv_ ?? 0; } }
        public int LeagueLvFinal { get { return leagueLvFinal_ ?? 0; } }
        public bool NeedShow { get { return needShow_ ?? false; } }
        public bool IsValid { get { return isValid_ ?? false; } }
        public bool IsRewarded { get { return isRewarded_ ?? false; } }
        public int WeekId { get { return weekId_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCLeagueLeaderboardState, Builder>
        {
            /// <summary>
            /// Setters take non-nullable values, so once a field is set it cannot be put back to
            /// unset through the builder.
            /// </summary>
            public Builder SetLeagueLv(int v) { M.leagueLv_ = v; return this; }
            public Builder SetLeagueLvFinal(int v) { M.leagueLvFinal_ = v; return this; }
            public Builder SetNeedShow(bool v) { M.needShow_ = v; return this; }
            public Builder SetIsValid(bool v) { M.isValid_ = v; return this; }
            public Builder SetIsRewarded(bool v) { M.isRewarded_ = v; return this; }
            public Builder SetWeekId(int v) { M.weekId_ = v; return this; }
        }
    }
}
