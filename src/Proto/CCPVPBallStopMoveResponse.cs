/*
 * Wraps one nested CCBallStopMoveRequest under field 1; Request returns
 * CCBallStopMoveRequest.DefaultInstance when the field is unset, so a response with nothing set
 * still yields an object.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCPVPBallStopMoveResponse : GeneratedMessage<CCPVPBallStopMoveResponse, CCPVPBallStopMoveResponse.Builder>
    {
        [ProtoMember(1)] CCBallStopMoveRequest request_;

        public CCBallStopMoveRequest Request { get { return request_ ?? CCBallStopMoveRequest.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCPVPBallStopMoveResponse, Builder>
        {
            public Builder SetRequest(CCBallStopMoveRequest v) { M.request_ = v; return this; }
        }
    }
}
