/*
 * Reply holding a result code and one nested status under tags 1 and 2. Reading Status when it was
 * never set returns CCSevenHoleRewardStatus.DefaultInstance rather than null, and an unset Result
 * reads 0.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetSevenHoleRewardStatusResponse : GeneratedMessage<CCGetSevenHoleRewardStatusResponse, CCGetSevenHoleRewardStatusResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] CCSevenHoleRewardStatus status_;

        public int Result { get { return result_ ?? 0; } }
        public CCSevenHoleRewardStatus Status { get { return status_ ?? CCSevenHoleRewardStatus.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCGetSevenHoleRewardStatusResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetStatus(CCSevenHoleRewardStatus v) { M.status_ = v; return this; }
        }
    }
}
