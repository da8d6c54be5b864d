/*
 * Records one change entry: a 64-bit time, an integer behavior code, and two repeated lists of
 * CCItem, one under tag 3 and one under tag 4. Each list has its own Count property and indexed
 * getter. Both lists start empty, so an entry with only one side filled in reads 0 for the other
 * side's count. The Builder sets the scalars and appends to each list, returning itself after
 * every call.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCItemDetail : GeneratedMessage<CCItemDetail, CCItemDetail.Builder>
    {
        [ProtoMember(1)] long? time_;
        [ProtoMember(2)] int? behavior_;
        [ProtoMember(3)] PopsicleList<CCItem> costItems_ = new PopsicleList<CCItem>();
        /// <summary>
        /// This list is separate from costItems_. An item appended through AddGetItems lands only
        /// here.
        /// </summary>
        [ProtoMember(4)] PopsicleList<CCItem> getItems_ = new PopsicleList<CCItem>();

        public long Time { get { return time_ ?? 0; } }
        public int Behavior { get { return behavior_ ?? 0; } }
        public IList<CCItem> CostItemsList { get { return costItems_; } }
        public int CostItemsCount { get { return costItems_.Count; } }
        public CCItem GetCostItems(int i) { return costItems_[i]; }
        /// <summary>
        /// The names keep the field's Get prefix: GetItemsList and GetItemsCount are properties
        /// over getItems_, and GetGetItems(i) reads from it by index, needing i in
        /// 0..GetItemsCount-1.
        /// </summary>
        public IList<CCItem> GetItemsList { get { return getItems_; } }
        public int GetItemsCount { get { return getItems_.Count; } }
        public CCItem GetGetItems(int i) { return getItems_[i]; }

        public sealed class Builder : GeneratedBuilder<CCItemDetail, Builder>
        {
            public Builder SetTime(long v) { M.time_ = v; return this; }
            public Builder SetBehavior(int v) { M.behavior_ = v; return this; }
            public IPopsicleList<CCItem> CostItemsList { get { return M.costItems_; } }
            public Builder AddCostItems(CCItem v) { M.costItems_.Add(v); return this; }
            public IPopsicleList<CCItem> GetItemsList { get { return M.getItems_; } }
            public Builder AddGetItems(CCItem v) { M.getItems_.Add(v); return this; }
        }
    }
}
