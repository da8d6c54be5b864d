/*
 * Carries an id and a token as optional strings, fields 1 and 2. Both getters return "" when
 * unset, and the setters store whatever string is passed, including null, which then reads back as
 * "".
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCLoginRequest : GeneratedMessage<CCLoginRequest, CCLoginRequest.Builder>
    {
        [ProtoMember(1)] string id_;
        [ProtoMember(2)] string token_;

        public string Id { get { return id_ ?? ""; } }
        public string Token { get { return token_ ?? ""; } }

        public sealed class Builder : GeneratedBuilder<CCLoginRequest, Builder>
        {
            public Builder SetId(string v) { M.id_ = v; return this; }
            public Builder SetToken(string v) { M.token_ = v; return this; }
        }
    }
}
