/*
 * Holds the current suit id and a repeated list of CCSuitItem as protobuf-net fields 1 and 2.
 * CurId reads 0 when unset. The list starts empty, is read through SuitsList, SuitsCount and
 * GetSuits, and grows through the Builder's AddSuits.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCSuitData : GeneratedMessage<CCSuitData, CCSuitData.Builder>
    {
        [ProtoMember(1)] int? curId_;
        [ProtoMember(2)] PopsicleList<CCSuitItem> suits_ = new PopsicleList<CCSuitItem>();

        public int CurId { get { return curId_ ?? 0; } }
        public IList<CCSuitItem> SuitsList { get { return suits_; } }
        public int SuitsCount { get { return suits_.Count; } }
        /// <summary>
        /// Nothing checks the index here, so i must be in 0 to SuitsCount - 1.
        /// </summary>
        public CCSuitItem GetSuits(int i) { return suits_[i]; }

        public sealed class Builder : GeneratedBuilder<CCSuitData, Builder>
        {
            public Builder SetCurId(int v) { M.curId_ = v; return this; }
            public IPopsicleList<CCSuitItem> SuitsList { get { return M.suits_; } }
            public Builder AddSuits(CCSuitItem v) { M.suits_.Add(v); return this; }
        }
    }
}
