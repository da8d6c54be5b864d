/*
 * Request with one optional 64-bit time value under tag 1. The Time getter returns 0 when the
 * field was never set.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCHeartbeatRequest : GeneratedMessage<CCHeartbeatRequest, CCHeartbeatRequest.Builder>
    {
        [ProtoMember(1)] long? time_;

        public long Time { get { return time_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCHeartbeatRequest, Builder>
        {
            public Builder SetTime(long v) { M.time_ = v; return this; }
        }
    }
}
