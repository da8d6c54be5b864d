/*
 * Describes one box by its int Id and State plus a 64-bit unlock end time, as protobuf-net fields
 * 1 to 3. Each getter returns 0 when its field is unset, so an explicit 0 cannot be told from an
 * unset field. The Builder sets the fields with chained calls.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCTimeBoxItem : GeneratedMessage<CCTimeBoxItem, CCTimeBoxItem.Builder>
    {
        [ProtoMember(1)] int? id_;
        [ProtoMember(2)] int? state_;
        [ProtoMember(3)] long? unlockEndTime_;

        public int Id { get { return id_ ?? 0; } }
        public int State { get { return state_ ?? 0; } }
        // Server time (ms) at which an unlocking box becomes ready.
        public long UnlockEndTime { get { return unlockEndTime_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCTimeBoxItem, Builder>
        {
            public Builder SetId(int v) { M.id_ = v; return this; }
            public Builder SetState(int v) { M.state_ = v; return this; }
            public Builder SetUnlockEndTime(long v) { M.unlockEndTime_ = v; return this; }
        }
    }
}
