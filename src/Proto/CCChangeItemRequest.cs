/*
 * Asks for an item change by item id and a string value. An unset id reads as 0, and an unset
 * value reads as an empty string rather than null.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCChangeItemRequest : GeneratedMessage<CCChangeItemRequest, CCChangeItemRequest.Builder>
    {
        [ProtoMember(1)] int? itemId_;
        [ProtoMember(2)] string value_;

        public int ItemId { get { return itemId_ ?? 0; } }
        public string Value { get { return value_ ?? ""; } }

        public sealed class Builder : GeneratedBuilder<CCChangeItemRequest, Builder>
        {
            public Builder SetItemId(int v) { M.itemId_ = v; return this; }
            public Builder SetValue(string v) { M.value_ = v; return this; }
        }
    }
}
