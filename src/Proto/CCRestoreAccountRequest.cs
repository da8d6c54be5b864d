/*
 * Has the same four fields and numbering as CCLinkThirdAccountRequest: integers Type and SubType,
 * strings Id and Token. Integer getters return 0 and string getters "" when unset, and passing
 * null to SetId or SetToken leaves the field reading as "".
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCRestoreAccountRequest : GeneratedMessage<CCRestoreAccountRequest, CCRestoreAccountRequest.Builder>
    {
        [ProtoMember(1)] int? type_;
        [ProtoMember(2)] int? subType_;
        [ProtoMember(3)] string id_;
        [ProtoMember(4)] string token_;

        public int Type { get { return type_ ?? 0; } }
        public int SubType { get { return subType_ ?? 0; } }
        public string Id { get { return id_ ?? ""; } }
        public string Token { get { return token_ ?? ""; } }

        public sealed class Builder : GeneratedBuilder<CCRestoreAccountRequest, Builder>
        {
            public Builder SetType(int v) { M.type_ = v; return this; }
            public Builder SetSubType(int v) { M.subType_ = v; return this; }
            public Builder SetId(string v) { M.id_ = v; return this; }
            public Builder SetToken(string v) { M.token_ = v; return this; }
        }
    }
}
