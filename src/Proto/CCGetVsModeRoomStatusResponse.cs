/*
 * Reply with a result code and a repeated list of room status entries. Although the field is named
 * status_, it is a list, so it is read through StatusList, StatusCount and GetStatus(i) rather
 * than a single getter. The list starts empty, so StatusCount reads 0 when no rooms were sent.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetVsModeRoomStatusResponse : GeneratedMessage<CCGetVsModeRoomStatusResponse, CCGetVsModeRoomStatusResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        /// <summary>
        /// GetStatus(i) needs i in 0..StatusCount-1. AddStatus and the Builder's StatusList both
        /// append to M.status_.
        /// </summary>
        [ProtoMember(2)] PopsicleList<CCVsModeRoomStatus> status_ = new PopsicleList<CCVsModeRoomStatus>();

        public int Result { get { return result_ ?? 0; } }
        public IList<CCVsModeRoomStatus> StatusList { get { return status_; } }
        public int StatusCount { get { return status_.Count; } }
        public CCVsModeRoomStatus GetStatus(int i) { return status_[i]; }

        public sealed class Builder : GeneratedBuilder<CCGetVsModeRoomStatusResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public IPopsicleList<CCVsModeRoomStatus> StatusList { get { return M.status_; } }
            public Builder AddStatus(CCVsModeRoomStatus v) { M.status_.Add(v); return this; }
        }
    }
}
