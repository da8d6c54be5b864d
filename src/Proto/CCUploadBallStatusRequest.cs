/*
 * Carries a repeated list of CCBallStatus as protobuf-net field 1. The list is created empty with
 * the message and is read through BallStatusesList, BallStatusesCount and GetBallStatuses. It
 * grows by one entry per AddBallStatuses call, in the order the calls are made.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCUploadBallStatusRequest : GeneratedMessage<CCUploadBallStatusRequest, CCUploadBallStatusRequest.Builder>
    {
        [ProtoMember(1)] PopsicleList<CCBallStatus> ballStatuses_ = new PopsicleList<CCBallStatus>();

        public IList<CCBallStatus> BallStatusesList { get { return ballStatuses_; } }
        public int BallStatusesCount { get { return ballStatuses_.Count; } }
        public CCBallStatus GetBallStatuses(int i) { return ballStatuses_[i]; }

        public sealed class Builder : GeneratedBuilder<CCUploadBallStatusRequest, Builder>
        {
            public IPopsicleList<CCBallStatus> BallStatusesList { get { return M.ballStatuses_; } }
            public Builder AddBallStatuses(CCBallStatus v) { M.ballStatuses_.Add(v); return this; }
        }
    }
}
