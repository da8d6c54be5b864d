/*
 * Response with an integer result and one nested notice item. Item returns
 * CCNoticeItem.DefaultInstance instead of null when the item was not sent, and Result returns 0
 * when unset.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCNoticeResponse : GeneratedMessage<CCNoticeResponse, CCNoticeResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] CCNoticeItem item_;

        public int Result { get { return result_ ?? 0; } }
        public CCNoticeItem Item { get { return item_ ?? CCNoticeItem.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCNoticeResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetItem(CCNoticeItem v) { M.item_ = v; return this; }
        }
    }
}
