/*
 * Protobuf message pairing a level with a count; unset fields read as 0, and the Builder sets each
 * field and returns itself for chaining.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCWoldLdbdBestHistoryRankItem : GeneratedMessage<CCWoldLdbdBestHistoryRankItem, CCWoldLdbdBestHistoryRankItem.Builder>
    {
        [ProtoMember(1)] int? level_;
        [ProtoMember(2)] int? cnt_;

        public int Level { get { return level_ ?? 0; } }
        public int Cnt { get { return cnt_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCWoldLdbdBestHistoryRankItem, Builder>
        {
            public Builder SetLevel(int v) { M.level_ = v; return this; }
            public Builder SetCnt(int v) { M.cnt_ = v; return this; }
        }
    }
}
