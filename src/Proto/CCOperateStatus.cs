/*
 * Holds two integer states, two flags and three nested request messages, numbered 1 to 7. Getters
 * map unset values to 0, false or each nested type's DefaultInstance, so every property can be
 * read without a null check.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCOperateStatus : GeneratedMessage<CCOperateStatus, CCOperateStatus.Builder>
    {
        [ProtoMember(1)] int? opState_;
        [ProtoMember(2)] int? runState_;
        /// <summary>
        /// The flags are nullable so the wire form can omit them, but HasLdPosAdjusted and
        /// IsBallAdjusting read false whether a flag was omitted or sent as false.
        /// </summary>
        [ProtoMember(3)] bool? hasLdPosAdjusted_;
        /// <summary>
        /// AdjLp, AdjBall and AdjStrick are independent fields; setting one does not clear the
        /// others, so a status may carry several nested requests at once.
        /// </summary>
        [ProtoMember(4)] CCAdjustLandingPointRequest adjLp_;
        [ProtoMember(5)] bool? isBallAdjusting_;
        [ProtoMember(6)] CCAdjustBallRequest adjBall_;
        [ProtoMember(7)] CCAdjustStrickRequest adjStrick_;

        public int OpState { get { return opState_ ?? 0; } }
        public int RunState { get { return runState_ ?? 0; } }
        public bool HasLdPosAdjusted { get { return hasLdPosAdjusted_ ?? false; } }
        public CCAdjustLandingPointRequest AdjLp { get { return adjLp_ ?? CCAdjustLandingPointRequest.DefaultInstance; } }
        public bool IsBallAdjusting { get { return isBallAdjusting_ ?? false; } }
        public CCAdjustBallRequest AdjBall { get { return adjBall_ ?? CCAdjustBallRequest.DefaultInstance; } }
        public CCAdjustStrickRequest AdjStrick { get { return adjStrick_ ?? CCAdjustStrickRequest.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCOperateStatus, Builder>
        {
            public Builder SetOpState(int v) { M.opState_ = v; return this; }
            public Builder SetRunState(int v) { M.runState_ = v; return this; }
            public Builder SetHasLdPosAdjusted(bool v) { M.hasLdPosAdjusted_ = v; return this; }
            public Builder SetAdjLp(CCAdjustLandingPointRequest v) { M.adjLp_ = v; return this; }
            public Builder SetIsBallAdjusting(bool v) { M.isBallAdjusting_ = v; return this; }
            public Builder SetAdjBall(CCAdjustBallRequest v) { M.adjBall_ = v; return this; }
            public Builder SetAdjStrick(CCAdjustStrickRequest v) { M.adjStrick_ = v; return this; }
        }
    }
}
