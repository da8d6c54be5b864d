/*
 * Holds a ball-stop request made of one extended status, which forms the chain
 * CCBallStopMoveRequest → CCBallStatusEx → CCBallStatus. At each level, an unset field reads as a
 * default instance.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCBallStopMoveRequest : GeneratedMessage<CCBallStopMoveRequest, CCBallStopMoveRequest.Builder>
    {
        [ProtoMember(1)] CCBallStatusEx statusEx_;

        public CCBallStatusEx StatusEx { get { return statusEx_ ?? CCBallStatusEx.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCBallStopMoveRequest, Builder>
        {
            public Builder SetStatusEx(CCBallStatusEx v) { M.statusEx_ = v; return this; }
        }
    }
}
