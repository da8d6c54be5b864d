/*
 * Holds a ball-adjust request as a protobuf message with three optional fields. Getters fill in
 * defaults for unset fields, and values are written only through the nested fluent builder.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCAdjustBallRequest : GeneratedMessage<CCAdjustBallRequest, CCAdjustBallRequest.Builder>
    {
        [ProtoMember(1)] long? time_;
        [ProtoMember(2)] int? type_;
        [ProtoMember(3)] CCVec3FloatToLong hitPoint_;

        public long Time { get { return time_ ?? 0; } }
        public int Type { get { return type_ ?? 0; } }
        /// <summary>
        /// When the field is unset, this returns the shared default vector instead of null, so
        /// callers can read HitPoint members without a null check.
        /// </summary>
        public CCVec3FloatToLong HitPoint { get { return hitPoint_ ?? CCVec3FloatToLong.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCAdjustBallRequest, Builder>
        {
            public Builder SetTime(long v) { M.time_ = v; return this; }
            public Builder SetType(int v) { M.type_ = v; return this; }
            public Builder SetHitPoint(CCVec3FloatToLong v) { M.hitPoint_ = v; return this; }
        }
    }
}
