/*
 * Carries a nested CCSelectBallRequest and a CCSelectBallState, both optional and numbered 1 and
 * 2. Each getter returns its type's DefaultInstance when the field is unset, and the two are set
 * independently, so a message may hold either, both or neither.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCPvpSelectBallResponse : GeneratedMessage<CCPvpSelectBallResponse, CCPvpSelectBallResponse.Builder>
    {
        [ProtoMember(1)] CCSelectBallRequest request_;
        [ProtoMember(2)] CCSelectBallState selectBallState_;

        public CCSelectBallRequest Request { get { return request_ ?? CCSelectBallRequest.DefaultInstance; } }
        public CCSelectBallState SelectBallState { get { return selectBallState_ ?? CCSelectBallState.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCPvpSelectBallResponse, Builder>
        {
            public Builder SetRequest(CCSelectBallRequest v) { M.request_ = v; return this; }
            public Builder SetSelectBallState(CCSelectBallState v) { M.selectBallState_ = v; return this; }
        }
    }
}
