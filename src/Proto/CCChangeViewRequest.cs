/*
 * Carries a 64-bit time and an int type, each read as 0 when unset. The builder's setters return
 * the same builder, so both fields can be set in one chained expression.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCChangeViewRequest : GeneratedMessage<CCChangeViewRequest, CCChangeViewRequest.Builder>
    {
        [ProtoMember(1)] long? time_;
        [ProtoMember(2)] int? type_;

        public long Time { get { return time_ ?? 0; } }
        public int Type { get { return type_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCChangeViewRequest, Builder>
        {
            public Builder SetTime(long v) { M.time_ = v; return this; }
            public Builder SetType(int v) { M.type_ = v; return this; }
        }
    }
}
