/*
 * Pairs an integer state with one nested CCBallStatusEx message. State reads 0 when unset and
 * BallStatusEx falls back to CCBallStatusEx.DefaultInstance, so both can be read without null
 * checks even on a message built with no setters.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCOperateDataBallMoveStop : GeneratedMessage<CCOperateDataBallMoveStop, CCOperateDataBallMoveStop.Builder>
    {
        [ProtoMember(1)] int? state_;
        [ProtoMember(2)] CCBallStatusEx ballStatusEx_;

        public int State { get { return state_ ?? 0; } }
        public CCBallStatusEx BallStatusEx { get { return ballStatusEx_ ?? CCBallStatusEx.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCOperateDataBallMoveStop, Builder>
        {
            public Builder SetState(int v) { M.state_ = v; return this; }
            public Builder SetBallStatusEx(CCBallStatusEx v) { M.ballStatusEx_ = v; return this; }
        }
    }
}
