using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCHandleMailsRequest : GeneratedMessage<CCHandleMailsRequest, CCHandleMailsRequest.Builder>
    {
        [ProtoMember(1)] int? handleType_;

        public int HandleType { get { return handleType_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCHandleMailsRequest, Builder>
        {
            public Builder SetHandleType(int v) { M.handleType_ = v; return this; }
        }
    }
}
