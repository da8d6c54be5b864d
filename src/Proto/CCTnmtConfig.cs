/*
 * Holds one int count and two float scales as protobuf-net fields 1 to 3. Getters return 0 or 0f
 * for an unset field, so code that multiplies a finite value by ReserveTimeScale or
 * PromoteRankScale gets 0 from a config that never set them.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCTnmtConfig : GeneratedMessage<CCTnmtConfig, CCTnmtConfig.Builder>
    {
        [ProtoMember(1)] int? signUpMustPlayCnt_;
        [ProtoMember(2)] float? reserveTimeScale_;
        [ProtoMember(3)] float? promoteRankScale_;

        public int SignUpMustPlayCnt { get { return signUpMustPlayCnt_ ?? 0; } }
        public float ReserveTimeScale { get { return reserveTimeScale_ ?? 0f; } }
        public float PromoteRankScale { get { return promoteRankScale_ ?? 0f; } }

        public sealed class Builder : GeneratedBuilder<CCTnmtConfig, Builder>
        {
            public Builder SetSignUpMustPlayCnt(int v) { M.signUpMustPlayCnt_ = v; return this; }
            public Builder SetReserveTimeScale(float v) { M.reserveTimeScale_ = v; return this; }
            public Builder SetPromoteRankScale(float v) { M.promoteRankScale_ = v; return this; }
        }
    }
}
