/*
 * Requests a new account with only a country string at tag 1, which reads as "" if the builder
 * never set it.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCCreateAccountRequest : GeneratedMessage<CCCreateAccountRequest, CCCreateAccountRequest.Builder>
    {
        [ProtoMember(1)] string country_;

        public string Country { get { return country_ ?? ""; } }

        public sealed class Builder : GeneratedBuilder<CCCreateAccountRequest, Builder>
        {
            public Builder SetCountry(string v) { M.country_ = v; return this; }
        }
    }
}
