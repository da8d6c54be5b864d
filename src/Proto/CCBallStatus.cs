/*
 * Pairs a frame id with a ball position. An unset frame id reads as 0, and an unset position reads
 * as the vector default instance.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCBallStatus : GeneratedMessage<CCBallStatus, CCBallStatus.Builder>
    {
        [ProtoMember(1)] long? frameId_;
        [ProtoMember(2)] CCVec3FloatToLong position_;

        /// <summary>
        /// Because unset reads as 0, this getter cannot tell a frame id of 0 from one that was
        /// never set.
        /// </summary>
        public long FrameId { get { return frameId_ ?? 0; } }
        public CCVec3FloatToLong Position { get { return position_ ?? CCVec3FloatToLong.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCBallStatus, Builder>
        {
            public Builder SetFrameId(long v) { M.frameId_ = v; return this; }
            public Builder SetPosition(CCVec3FloatToLong v) { M.position_ = v; return this; }
        }
    }
}
