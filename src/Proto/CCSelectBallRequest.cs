/*
 * A 64-bit Time and an integer BallId, fields 1 and 2. Both read 0 when unset; because Time is a
 * long, values beyond the int range, such as 5000000000, fit.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCSelectBallRequest : GeneratedMessage<CCSelectBallRequest, CCSelectBallRequest.Builder>
    {
        [ProtoMember(1)] long? time_;
        [ProtoMember(2)] int? ballId_;

        public long Time { get { return time_ ?? 0; } }
        public int BallId { get { return ballId_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCSelectBallRequest, Builder>
        {
            public Builder SetTime(long v) { M.time_ = v; return this; }
            public Builder SetBallId(int v) { M.ballId_ = v; return this; }
        }
    }
}
