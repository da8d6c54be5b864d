/*
 * Wraps one CCBallStatus in field 1 so that the status can be nested inside other messages.
 * Reading it when unset returns the default instance rather than null.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCBallStatusEx : GeneratedMessage<CCBallStatusEx, CCBallStatusEx.Builder>
    {
        [ProtoMember(1)] CCBallStatus status_;

        public CCBallStatus Status { get { return status_ ?? CCBallStatus.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCBallStatusEx, Builder>
        {
            public Builder SetStatus(CCBallStatus v) { M.status_ = v; return this; }
        }
    }
}
