/*
 * Pairs an int Level with a repeated list of ints, GradeCnts, as protobuf-net fields 1 and 2.
 * Level reads 0 when unset. The int list starts empty, is read through GradeCntsList,
 * GradeCntsCount and GetGradeCnts, and grows through the Builder's AddGradeCnts.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCTnmtBestHistoryRankItem : GeneratedMessage<CCTnmtBestHistoryRankItem, CCTnmtBestHistoryRankItem.Builder>
    {
        [ProtoMember(1)] int? level_;
        [ProtoMember(2)] PopsicleList<int> gradeCnts_ = new PopsicleList<int>();

        public int Level { get { return level_ ?? 0; } }
        public IList<int> GradeCntsList { get { return gradeCnts_; } }
        public int GradeCntsCount { get { return gradeCnts_.Count; } }
        /// <summary>
        /// The list is indexed directly, so i must be in 0 to GradeCntsCount - 1.
        /// </summary>
        public int GetGradeCnts(int i) { return gradeCnts_[i]; }

        public sealed class Builder : GeneratedBuilder<CCTnmtBestHistoryRankItem, Builder>
        {
            public Builder SetLevel(int v) { M.level_ = v; return this; }
            public IPopsicleList<int> GradeCntsList { get { return M.gradeCnts_; } }
            public Builder AddGradeCnts(int v) { M.gradeCnts_.Add(v); return this; }
        }
    }
}
