/*
 * Reply with a result code and one nested status message. An absent status reads as
 * CCVsModeStatus.DefaultInstance and an absent result reads as 0, and each Builder setter returns
 * the Builder.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetVsModeStatusResponse : GeneratedMessage<CCGetVsModeStatusResponse, CCGetVsModeStatusResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] CCVsModeStatus status_;

        public int Result { get { return result_ ?? 0; } }
        public CCVsModeStatus Status { get { return status_ ?? CCVsModeStatus.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCGetVsModeStatusResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetStatus(CCVsModeStatus v) { M.status_ = v; return this; }
        }
    }
}
