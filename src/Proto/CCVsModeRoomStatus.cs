/*
 * Protobuf message carrying a versus-mode id and a count; unset fields read as 0 through the
 * getters, and the nested Builder assigns each field and returns itself so setter calls chain.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCVsModeRoomStatus : GeneratedMessage<CCVsModeRoomStatus, CCVsModeRoomStatus.Builder>
    {
        [ProtoMember(1)] int? vsModeId_;
        [ProtoMember(2)] int? cnt_;

        public int VsModeId { get { return vsModeId_ ?? 0; } }
        public int Cnt { get { return cnt_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCVsModeRoomStatus, Builder>
        {
            public Builder SetVsModeId(int v) { M.vsModeId_ = v; return this; }
            public Builder SetCnt(int v) { M.cnt_ = v; return this; }
        }
    }
}
