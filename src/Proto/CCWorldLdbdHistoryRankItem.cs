/*
 * Protobuf message for one ranking entry: a rank, a level and two long values, St and Et. Unset
 * fields read as 0, and the Builder assigns each one and returns itself so setter calls chain.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCWorldLdbdHistoryRankItem : GeneratedMessage<CCWorldLdbdHistoryRankItem, CCWorldLdbdHistoryRankItem.Builder>
    {
        [ProtoMember(1)] int? rank_;
        /// <summary>
        /// St and Et are longs so they can hold values wider than an int; an unset one still reads
        /// as 0.
        /// </summary>
        [ProtoMember(2)] long? st_;
        [ProtoMember(3)] long? et_;
        [ProtoMember(4)] int? level_;

        public int Rank { get { return rank_ ?? 0; } }
        public long St { get { return st_ ?? 0; } }
        public long Et { get { return et_ ?? 0; } }
        public int Level { get { return level_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCWorldLdbdHistoryRankItem, Builder>
        {
            public Builder SetRank(int v) { M.rank_ = v; return this; }
            public Builder SetSt(long v) { M.st_ = v; return this; }
            public Builder SetEt(long v) { M.et_ = v; return this; }
            public Builder SetLevel(int v) { M.level_ = v; return this; }
        }
    }
}
