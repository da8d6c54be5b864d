/*
 * Protobuf message holding a list of CCVsModeState entries. The message exposes the list for
 * reading, and its Builder appends entries to the same list.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCVsModeStatus : GeneratedMessage<CCVsModeStatus, CCVsModeStatus.Builder>
    {
        /// <summary>
        /// Created with the message, so a message with no entries reads as an empty list with
        /// MstatesCount 0.
        /// </summary>
        [ProtoMember(1)] PopsicleList<CCVsModeState> mstates_ = new PopsicleList<CCVsModeState>();

        public IList<CCVsModeState> MstatesList { get { return mstates_; } }
        public int MstatesCount { get { return mstates_.Count; } }
        /// <summary>
        /// Plain indexer, so i must lie in 0 to MstatesCount - 1.
        /// </summary>
        public CCVsModeState GetMstates(int i) { return mstates_[i]; }

        public sealed class Builder : GeneratedBuilder<CCVsModeStatus, Builder>
        {
            public IPopsicleList<CCVsModeState> MstatesList { get { return M.mstates_; } }
            public Builder AddMstates(CCVsModeState v) { M.mstates_.Add(v); return this; }
        }
    }
}
