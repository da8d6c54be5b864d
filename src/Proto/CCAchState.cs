/*
 * A protobuf message holding an achievement's id, progress and completion. Each field is nullable,
 * so an unset field reads as 0 or false. The Builder's setters each write one field and return the
 * builder, so the calls can be chained.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCAchState : GeneratedMessage<CCAchState, CCAchState.Builder>
    {
        [ProtoMember(1)] int? id_;
        [ProtoMember(2)] long? progress_;
        [ProtoMember(3)] bool? completed_;

        public int Id { get { return id_ ?? 0; } }
        public long Progress { get { return progress_ ?? 0; } }
        public bool Completed { get { return completed_ ?? false; } }

        public sealed class Builder : GeneratedBuilder<CCAchState, Builder>
        {
            public Builder SetId(int v) { M.id_ = v; return this; }
            public Builder SetProgress(long v) { M.progress_ = v; return this; }
            public Builder SetCompleted(bool v) { M.completed_ = v; return this; }
        }
    }
}
