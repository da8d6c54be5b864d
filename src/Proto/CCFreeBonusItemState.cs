/*
 * Describes one free bonus entry by an int id, an int state and a 64-bit UlkTime, each read as 0
 * when unset. CCFreeBonusStatus keeps a list of these entries.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCFreeBonusItemState : GeneratedMessage<CCFreeBonusItemState, CCFreeBonusItemState.Builder>
    {
        [ProtoMember(1)] int? id_;
        [ProtoMember(2)] int? state_;
        [ProtoMember(3)] long? ulkTime_;

        public int Id { get { return id_ ?? 0; } }
        public int State { get { return state_ ?? 0; } }
        public long UlkTime { get { return ulkTime_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCFreeBonusItemState, Builder>
        {
            public Builder SetId(int v) { M.id_ = v; return this; }
            public Builder SetState(int v) { M.state_ = v; return this; }
            public Builder SetUlkTime(long v) { M.ulkTime_ = v; return this; }
        }
    }
}
