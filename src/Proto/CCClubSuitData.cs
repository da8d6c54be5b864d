/*
 * Describes club suits as a list of suits at tag 2 plus two int ids, CurId at tag 1 and StartId at
 * tag 3, both 0 when unset. Nothing here checks that CurId or StartId matches a SuitId in the
 * list, so readers must do that lookup themselves.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCClubSuitData : GeneratedMessage<CCClubSuitData, CCClubSuitData.Builder>
    {
        [ProtoMember(1)] int? curId_;
        [ProtoMember(2)] PopsicleList<CCClubSuitItem> suits_ = new PopsicleList<CCClubSuitItem>();
        [ProtoMember(3)] int? startId_;

        public int CurId { get { return curId_ ?? 0; } }
        public IList<CCClubSuitItem> SuitsList { get { return suits_; } }
        public int SuitsCount { get { return suits_.Count; } }
        /// <summary>
        /// i must lie in 0..SuitsCount-1.
        /// </summary>
        public CCClubSuitItem GetSuits(int i) { return suits_[i]; }
        public int StartId { get { return startId_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCClubSuitData, Builder>
        {
            public Builder SetCurId(int v) { M.curId_ = v; return this; }
            public IPopsicleList<CCClubSuitItem> SuitsList { get { return M.suits_; } }
            public Builder AddSuits(CCClubSuitItem v) { M.suits_.Add(v); return this; }
            public Builder SetStartId(int v) { M.startId_ = v; return this; }
        }
    }
}
