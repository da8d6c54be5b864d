/*
 * Holds three optional int counters and a 64-bit RefreshTime as protobuf-net fields 1 to 4. Each
 * value sits in a nullable field, and its getter maps an unset field to 0. The nested Builder
 * fills the fields with chained setters.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCSevenHoleRewardStatus : GeneratedMessage<CCSevenHoleRewardStatus, CCSevenHoleRewardStatus.Builder>
    {
        [ProtoMember(1)] int? progress_;
        [ProtoMember(2)] int? target_;
        [ProtoMember(3)] int? ownCnt_;
        [ProtoMember(4)] long? refreshTime_;

        public int Progress { get { return progress_ ?? 0; } }
        public int Target { get { return target_ ?? 0; } }
        public int OwnCnt { get { return ownCnt_ ?? 0; } }
        public long RefreshTime { get { return refreshTime_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCSevenHoleRewardStatus, Builder>
        {
            /// <summary>
            /// Each setter stores its value even when that value is 0, then returns the same
            /// builder so calls can be chained.
            /// </summary>
            public Builder SetProgress(int v) { M.progress_ = v; return this; }
            public Builder SetTarget(int v) { M.target_ = v; return this; }
            public Builder SetOwnCnt(int v) { M.ownCnt_ = v; return this; }
            public Builder SetRefreshTime(long v) { M.refreshTime_ = v; return this; }
        }
    }
}
