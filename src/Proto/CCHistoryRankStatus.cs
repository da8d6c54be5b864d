/*
 * Holds two independent repeated lists of history rank items, one of world leaderboard items under
 * tag 1 and one of tournament items under tag 2. Each list has a List property, a Count property
 * and an indexed getter on the message. On the Builder, each list has an accessor and an adder.
 * Both lists start empty, so the counts are 0 until items are added. This message has no scalar
 * fields, so it carries only what the two lists contain.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCHistoryRankStatus : GeneratedMessage<CCHistoryRankStatus, CCHistoryRankStatus.Builder>
    {
        /// <summary>
        /// GetWorldLdbdItems(i) needs i below WorldLdbdItemsCount. This list and tnmtItems_ never
        /// share entries.
        /// </summary>
        [ProtoMember(1)] PopsicleList<CCWorldLdbdHistoryRankItem> worldLdbdItems_ = new PopsicleList<CCWorldLdbdHistoryRankItem>();
        [ProtoMember(2)] PopsicleList<CCTnmtHistoryRankItem> tnmtItems_ = new PopsicleList<CCTnmtHistoryRankItem>();

        public IList<CCWorldLdbdHistoryRankItem> WorldLdbdItemsList { get { return worldLdbdItems_; } }
        public int WorldLdbdItemsCount { get { return worldLdbdItems_.Count; } }
        public CCWorldLdbdHistoryRankItem GetWorldLdbdItems(int i) { return worldLdbdItems_[i]; }
        /// <summary>
        /// GetTnmtItems(i) indexes only this list, so its valid range is 0..TnmtItemsCount-1,
        /// independent of the other list's size.
        /// </summary>
        public IList<CCTnmtHistoryRankItem> TnmtItemsList { get { return tnmtItems_; } }
        public int TnmtItemsCount { get { return tnmtItems_.Count; } }
        public CCTnmtHistoryRankItem GetTnmtItems(int i) { return tnmtItems_[i]; }

        public sealed class Builder : GeneratedBuilder<CCHistoryRankStatus, Builder>
        {
            public IPopsicleList<CCWorldLdbdHistoryRankItem> WorldLdbdItemsList { get { return M.worldLdbdItems_; } }
            public Builder AddWorldLdbdItems(CCWorldLdbdHistoryRankItem v) { M.worldLdbdItems_.Add(v); return this; }
            public IPopsicleList<CCTnmtHistoryRankItem> TnmtItemsList { get { return M.tnmtItems_; } }
            public Builder AddTnmtItems(CCTnmtHistoryRankItem v) { M.tnmtItems_.Add(v); return this; }
        }
    }
}
