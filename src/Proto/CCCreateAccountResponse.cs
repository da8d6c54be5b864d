/*
 * Replies to account creation with a result code and an account record. An unset result reads as
 * 0, and an unset account reads as CCUserAccount.DefaultInstance, so a reply without an account
 * still returns a non-null object.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCCreateAccountResponse : GeneratedMessage<CCCreateAccountResponse, CCCreateAccountResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] CCUserAccount userAccount_;

        public int Result { get { return result_ ?? 0; } }
        public CCUserAccount UserAccount { get { return userAccount_ ?? CCUserAccount.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCCreateAccountResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetUserAccount(CCUserAccount v) { M.userAccount_ = v; return this; }
        }
    }
}
