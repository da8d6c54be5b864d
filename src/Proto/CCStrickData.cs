/*
 * Carries one optional int, Type, as protobuf-net field 1. Type reads 0 when unset, and the
 * message is nested in CCStrickRequest.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCStrickData : GeneratedMessage<CCStrickData, CCStrickData.Builder>
    {
        [ProtoMember(1)] int? type_;

        public int Type { get { return type_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCStrickData, Builder>
        {
            public Builder SetType(int v) { M.type_ = v; return this; }
        }
    }
}
