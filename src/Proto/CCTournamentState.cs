/*
 * Describes one entry with ints Type, Nth, State and AllCnt, two 64-bit times and two bool flags,
 * as protobuf-net fields 1 to 8. It is the element type of CCTournamentStatus's list and a nested
 * field of CCSignUpTournamentResponse. Unset ints and times read 0 and unset flags read false.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCTournamentState : GeneratedMessage<CCTournamentState, CCTournamentState.Builder>
    {
        [ProtoMember(1)] int? type_;
        [ProtoMember(2)] int? nth_;
        [ProtoMember(3)] int? state_;
        [ProtoMember(4)] long? startTime_;
        [ProtoMember(5)] long? endTime_;
        [ProtoMember(6)] int? allCnt_;
        [ProtoMember(7)] bool? isPromoted_;
        [ProtoMember(8)] bool? needShow_;

        /// <summary>
        /// An unset Type reads 0, which equals CCTournamentType.NORMAL_TOURNAMENT, so a message
        /// without field 1 compares as that type.
        /// </summary>
        public int Type { get { return type_ ?? 0; } }
        public int Nth { get { return nth_ ?? 0; } }
        public int State { get { return state_ ?? 0; } }
        public long StartTime { get { return startTime_ ?? 0; } }
        public long EndTime { get { return endTime_ ?? 0; } }
        public int AllCnt { get { return allCnt_ ?? 0; } }
        /// <summary>
        /// Both flags read false when unset, and an explicit false looks the same.
        /// </summary>
        public bool IsPromoted { get { return isPromoted_ ?? false; } }
        public bool NeedShow { get { return needShow_ ?? false; } }

        public sealed class Builder : GeneratedBuilder<CCTournamentState, Builder>
        {
            public Builder SetType(int v) { M.type_ = v; return this; }
            public Builder SetNth(int v) { M.nth_ = v; return this; }
            public Builder SetState(int v) { M.state_ = v; return this; }
            public Builder SetStartTime(long v) { M.startTime_ = v; return this; }
            public Builder SetEndTime(long v) { M.endTime_ = v; return this; }
            public Builder SetAllCnt(int v) { M.allCnt_ = v; return this; }
            public Builder SetIsPromoted(bool v) { M.isPromoted_ = v; return this; }
            public Builder SetNeedShow(bool v) { M.needShow_ = v; return this; }
        }
    }
}
