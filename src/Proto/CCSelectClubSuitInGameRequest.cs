/*
 * A 64-bit Time and an integer SuitId, fields 1 and 2, laid out like CCSelectBallRequest. Unset
 * fields read 0, so a SuitId of 0 and an absent SuitId look the same.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCSelectClubSuitInGameRequest : GeneratedMessage<CCSelectClubSuitInGameRequest, CCSelectClubSuitInGameRequest.Builder>
    {
        [ProtoMember(1)] long? time_;
        [ProtoMember(2)] int? suitId_;

        public long Time { get { return time_ ?? 0; } }
        public int SuitId { get { return suitId_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCSelectClubSuitInGameRequest, Builder>
        {
            public Builder SetTime(long v) { M.time_ = v; return this; }
            public Builder SetSuitId(int v) { M.suitId_ = v; return this; }
        }
    }
}
