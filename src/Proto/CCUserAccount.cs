/*
 * Holds strings Id and Token with a nested CCThirdAccount as protobuf-net fields 1 to 3. Unset
 * strings read as the empty string and an unset ThirdAccount reads as
 * CCThirdAccount.DefaultInstance, so a caller reading Token gets the empty string, never null.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCUserAccount : GeneratedMessage<CCUserAccount, CCUserAccount.Builder>
    {
        [ProtoMember(1)] string id_;
        [ProtoMember(2)] string token_;
        [ProtoMember(3)] CCThirdAccount thirdAccount_;

        public string Id { get { return id_ ?? ""; } }
        public string Token { get { return token_ ?? ""; } }
        public CCThirdAccount ThirdAccount { get { return thirdAccount_ ?? CCThirdAccount.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCUserAccount, Builder>
        {
            public Builder SetId(string v) { M.id_ = v; return this; }
            public Builder SetToken(string v) { M.token_ = v; return this; }
            public Builder SetThirdAccount(CCThirdAccount v) { M.thirdAccount_ = v; return this; }
        }
    }
}
