/*
 * Carries a result code and user data at tags 1 and 2, followed by an item id and a string value
 * at tags 3 and 4. Each getter substitutes a default when its field is unset: 0, the user-data
 * default instance or "".
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCChangeItemResponse : GeneratedMessage<CCChangeItemResponse, CCChangeItemResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] CCUserData userData_;
        [ProtoMember(3)] int? itemId_;
        [ProtoMember(4)] string value_;

        public int Result { get { return result_ ?? 0; } }
        public CCUserData UserData { get { return userData_ ?? CCUserData.DefaultInstance; } }
        public int ItemId { get { return itemId_ ?? 0; } }
        public string Value { get { return value_ ?? ""; } }

        public sealed class Builder : GeneratedBuilder<CCChangeItemResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetUserData(CCUserData v) { M.userData_ = v; return this; }
            public Builder SetItemId(int v) { M.itemId_ = v; return this; }
            public Builder SetValue(string v) { M.value_ = v; return this; }
        }
    }
}
