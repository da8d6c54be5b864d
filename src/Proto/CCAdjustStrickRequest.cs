/*
 * Has the same layout as the ball-adjust message, but field 3 is a UI position: a time, an int
 * type and a vector, each read as a default when unset.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCAdjustStrickRequest : GeneratedMessage<CCAdjustStrickRequest, CCAdjustStrickRequest.Builder>
    {
        [ProtoMember(1)] long? time_;
        [ProtoMember(2)] int? type_;
        [ProtoMember(3)] CCVec3FloatToLong uiPos_;

        public long Time { get { return time_ ?? 0; } }
        public int Type { get { return type_ ?? 0; } }
        public CCVec3FloatToLong UiPos { get { return uiPos_ ?? CCVec3FloatToLong.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCAdjustStrickRequest, Builder>
        {
            public Builder SetTime(long v) { M.time_ = v; return this; }
            public Builder SetType(int v) { M.type_ = v; return this; }
            /// <summary>
            /// Passing null clears the field, and UiPos then yields the default instance again.
            /// </summary>
            public Builder SetUiPos(CCVec3FloatToLong v) { M.uiPos_ = v; return this; }
        }
    }
}
