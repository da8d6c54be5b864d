/*
 * Reply with a result code and a user data message. When UserData was not set, its getter returns
 * CCUserData.DefaultInstance, so callers can read it without a null check.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetStoreDailySpecialResponse : GeneratedMessage<CCGetStoreDailySpecialResponse, CCGetStoreDailySpecialResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] CCUserData userData_;

        public int Result { get { return result_ ?? 0; } }
        public CCUserData UserData { get { return userData_ ?? CCUserData.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCGetStoreDailySpecialResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetUserData(CCUserData v) { M.userData_ = v; return this; }
        }
    }
}
