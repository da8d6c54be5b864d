/*
 * Response with an integer result plus two optional nested messages under field numbers 2 and 3.
 * Getters replace a missing nested message with that type's DefaultInstance, so reading
 * UserAccount or Item never yields null, even when the sender omitted them.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCLinkThirdAccountResponse : GeneratedMessage<CCLinkThirdAccountResponse, CCLinkThirdAccountResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] CCUserAccount userAccount_;
        [ProtoMember(3)] CCThirdAccountItem item_;

        public int Result { get { return result_ ?? 0; } }
        public CCUserAccount UserAccount { get { return userAccount_ ?? CCUserAccount.DefaultInstance; } }
        public CCThirdAccountItem Item { get { return item_ ?? CCThirdAccountItem.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCLinkThirdAccountResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetUserAccount(CCUserAccount v) { M.userAccount_ = v; return this; }
            public Builder SetItem(CCThirdAccountItem v) { M.item_ = v; return this; }
        }
    }
}
