/*
 * Holds three 64-bit integers, X, Y and Z, as protobuf-net fields 1 to 3, each reading 0 when
 * unset. The fields are integer-typed, so each setter takes only whole numbers.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCVec3FloatToLong : GeneratedMessage<CCVec3FloatToLong, CCVec3FloatToLong.Builder>
    {
        [ProtoMember(1)] long? x_;
        [ProtoMember(2)] long? y_;
        [ProtoMember(3)] long? z_;

        public long X { get { return x_ ?? 0; } }
        public long Y { get { return y_ ?? 0; } }
        public long Z { get { return z_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCVec3FloatToLong, Builder>
        {
            public Builder SetX(long v) { M.x_ = v; return this; }
            public Builder SetY(long v) { M.y_ = v; return this; }
            public Builder SetZ(long v) { M.z_ = v; return this; }
        }
    }
}
