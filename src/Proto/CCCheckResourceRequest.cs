/*
 * Carries a client version string at tag 1. The getter returns "" when the version was never set.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCCheckResourceRequest : GeneratedMessage<CCCheckResourceRequest, CCCheckResourceRequest.Builder>
    {
        [ProtoMember(1)] string clientVersion_;

        public string ClientVersion { get { return clientVersion_ ?? ""; } }

        public sealed class Builder : GeneratedBuilder<CCCheckResourceRequest, Builder>
        {
            public Builder SetClientVersion(string v) { M.clientVersion_ = v; return this; }
        }
    }
}
