/*
 * An integer state plus an ordered, repeated list of ball statuses. The list exists from
 * construction, so BallStatusesCount is 0 on an empty message, and each AddBallStatuses call
 * appends one entry at the end, keeping duplicates.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCOperateDataBallMoves : GeneratedMessage<CCOperateDataBallMoves, CCOperateDataBallMoves.Builder>
    {
        [ProtoMember(1)] int? state_;
        [ProtoMember(2)] PopsicleList<CCBallStatus> ballStatuses_ = new PopsicleList<CCBallStatus>();

        public int State { get { return state_ ?? 0; } }
        public IList<CCBallStatus> BallStatusesList { get { return ballStatuses_; } }
        public int BallStatusesCount { get { return ballStatuses_.Count; } }
        /// <summary>
        /// Indices run from 0 to BallStatusesCount - 1; after two adds, GetBallStatuses(1) returns
        /// the second one added.
        /// </summary>
        public CCBallStatus GetBallStatuses(int i) { return ballStatuses_[i]; }

        public sealed class Builder : GeneratedBuilder<CCOperateDataBallMoves, Builder>
        {
            public Builder SetState(int v) { M.state_ = v; return this; }
            public IPopsicleList<CCBallStatus> BallStatusesList { get { return M.ballStatuses_; } }
            public Builder AddBallStatuses(CCBallStatus v) { M.ballStatuses_.Add(v); return this; }
        }
    }
}
