/*
 * Response with an integer result, a nested account message and a nested simple user data message,
 * numbered 1 to 3. UserAccount and SUserData fall back to their types' DefaultInstance when unset,
 * and Result to 0, so readers can access all three without null checks.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCRestoreAccountResponse : GeneratedMessage<CCRestoreAccountResponse, CCRestoreAccountResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] CCUserAccount userAccount_;
        [ProtoMember(3)] CCSimpleUserData sUserData_;

        public int Result { get { return result_ ?? 0; } }
        public CCUserAccount UserAccount { get { return userAccount_ ?? CCUserAccount.DefaultInstance; } }
        public CCSimpleUserData SUserData { get { return sUserData_ ?? CCSimpleUserData.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCRestoreAccountResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetUserAccount(CCUserAccount v) { M.userAccount_ = v; return this; }
            public Builder SetSUserData(CCSimpleUserData v) { M.sUserData_ = v; return this; }
        }
    }
}
