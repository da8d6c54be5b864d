/*
 * Request with five optional fields: a boolean, two integers and two strings. Each getter replaces
 * an absent value with false, 0 or an empty string, so an unset field and an explicitly set
 * default look the same to callers. The Builder sets each field independently and returns itself,
 * so a request can be built in one chained expression.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetThirdTokenRequest : GeneratedMessage<CCGetThirdTokenRequest, CCGetThirdTokenRequest.Builder>
    {
        [ProtoMember(1)] bool? isLink_;
        [ProtoMember(2)] int? type_;
        [ProtoMember(3)] int? subType_;
        /// <summary>
        /// Strings have no numeric default, so Id and Extra fall back to an empty string when these
        /// fields are null.
        /// </summary>
        [ProtoMember(4)] string id_;
        [ProtoMember(5)] string extra_;

        public bool IsLink { get { return isLink_ ?? false; } }
        public int Type { get { return type_ ?? 0; } }
        public int SubType { get { return subType_ ?? 0; } }
        public string Id { get { return id_ ?? ""; } }
        public string Extra { get { return extra_ ?? ""; } }

        public sealed class Builder : GeneratedBuilder<CCGetThirdTokenRequest, Builder>
        {
            public Builder SetIsLink(bool v) { M.isLink_ = v; return this; }
            public Builder SetType(int v) { M.type_ = v; return this; }
            public Builder SetSubType(int v) { M.subType_ = v; return this; }
            public Builder SetId(string v) { M.id_ = v; return this; }
            public Builder SetExtra(string v) { M.extra_ = v; return this; }
        }
    }
}
