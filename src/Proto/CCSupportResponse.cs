/*
 * Returns a single int, Result, as protobuf-net field 1. Result reads 0 when the field was never
 * set, and the Builder's SetResult fills it.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCSupportResponse : GeneratedMessage<CCSupportResponse, CCSupportResponse.Builder>
    {
        [ProtoMember(1)] int? result_;

        public int Result { get { return result_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCSupportResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
        }
    }
}
