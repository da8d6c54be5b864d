/*
 * Reply with a result code, a boolean flag, a simple user data message and an account item, under
 * tags 1 to 4. The nested getters return each type's DefaultInstance when the field is missing, so
 * chained reads such as SUserData's members do not hit null. Each Builder setter stores one field
 * and returns the Builder.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetThirdTokenResponse : GeneratedMessage<CCGetThirdTokenResponse, CCGetThirdTokenResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] bool? isLink_;
        /// <summary>
        /// Stored under the name sUserData_ and exposed as SUserData, which is a different type
        /// from the CCUserData used by other replies.
        /// </summary>
        [ProtoMember(3)] CCSimpleUserData sUserData_;
        [ProtoMember(4)] CCThirdAccountItem item_;

        public int Result { get { return result_ ?? 0; } }
        public bool IsLink { get { return isLink_ ?? false; } }
        public CCSimpleUserData SUserData { get { return sUserData_ ?? CCSimpleUserData.DefaultInstance; } }
        public CCThirdAccountItem Item { get { return item_ ?? CCThirdAccountItem.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCGetThirdTokenResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetIsLink(bool v) { M.isLink_ = v; return this; }
            public Builder SetSUserData(CCSimpleUserData v) { M.sUserData_ = v; return this; }
            public Builder SetItem(CCThirdAccountItem v) { M.item_ = v; return this; }
        }
    }
}
