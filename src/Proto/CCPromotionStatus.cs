/*
 * Holds a repeated list of promotion items under field number 1 and nothing else. The list starts
 * empty at construction; ItemsCount and GetItems read it, with valid indices 0 to ItemsCount - 1,
 * and AddItems appends in call order.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCPromotionStatus : GeneratedMessage<CCPromotionStatus, CCPromotionStatus.Builder>
    {
        [ProtoMember(1)] PopsicleList<CCPromotionItem> items_ = new PopsicleList<CCPromotionItem>();

        public IList<CCPromotionItem> ItemsList { get { return items_; } }
        public int ItemsCount { get { return items_.Count; } }
        public CCPromotionItem GetItems(int i) { return items_[i]; }

        public sealed class Builder : GeneratedBuilder<CCPromotionStatus, Builder>
        {
            public IPopsicleList<CCPromotionItem> ItemsList { get { return M.items_; } }
            public Builder AddItems(CCPromotionItem v) { M.items_.Add(v); return this; }
        }
    }
}
