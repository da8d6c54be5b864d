/*
 * Keeps two independent best-history rank lists, one of world leaderboard items at tag 1 and one
 * of tournament items at tag 2. Each list starts empty and grows in the order of the builder's Add
 * calls. Reads go through the list, count and index members for each list.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCBestHistoryRankStatus : GeneratedMessage<CCBestHistoryRankStatus, CCBestHistoryRankStatus.Builder>
    {
        [ProtoMember(1)] PopsicleList<CCWoldLdbdBestHistoryRankItem> worldLdbdItems_ = new PopsicleList<CCWoldLdbdBestHistoryRankItem>();
        /// <summary>
        /// Both lists are created empty, so WorldLdbdItemsCount and TnmtItemsCount start at 0
        /// instead of failing on null.
        /// </summary>
        [ProtoMember(2)] PopsicleList<CCTnmtBestHistoryRankItem> tnmtItems_ = new PopsicleList<CCTnmtBestHistoryRankItem>();

        public IList<CCWoldLdbdBestHistoryRankItem> WorldLdbdItemsList { get { return worldLdbdItems_; } }
        public int WorldLdbdItemsCount { get { return worldLdbdItems_.Count; } }
        /// <summary>
        /// i must lie in 0..WorldLdbdItemsCount-1; GetTnmtItems below has the same rule against
        /// TnmtItemsCount.
        /// </summary>
        public CCWoldLdbdBestHistoryRankItem GetWorldLdbdItems(int i) { return worldLdbdItems_[i]; }
        public IList<CCTnmtBestHistoryRankItem> TnmtItemsList { get { return tnmtItems_; } }
        public int TnmtItemsCount { get { return tnmtItems_.Count; } }
        public CCTnmtBestHistoryRankItem GetTnmtItems(int i) { return tnmtItems_[i]; }

        public sealed class Builder : GeneratedBuilder<CCBestHistoryRankStatus, Builder>
        {
            /// <summary>
            /// Returns the live list, so callers can add items directly as well as through
            /// AddWorldLdbdItems.
            /// </summary>
            public IPopsicleList<CCWoldLdbdBestHistoryRankItem> WorldLdbdItemsList { get { return M.worldLdbdItems_; } }
            public Builder AddWorldLdbdItems(CCWoldLdbdBestHistoryRankItem v) { M.worldLdbdItems_.Add(v); return this; }
            public IPopsicleList<CCTnmtBestHistoryRankItem> TnmtItemsList { get { return M.tnmtItems_; } }
            public Builder AddTnmtItems(CCTnmtBestHistoryRankItem v) { M.tnmtItems_.Add(v); return this; }
        }
    }
}
