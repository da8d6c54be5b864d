/*
 * Groups a repeated list of CCStoreDailySpcecialState entries with a 64-bit RefreshTime as
 * protobuf-net fields 1 and 2. The list field is created empty with the message, so StatesList,
 * StatesCount and GetStates never meet null. The Builder's AddStates appends to that same list.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCStoreDailySpecialStatus : GeneratedMessage<CCStoreDailySpecialStatus, CCStoreDailySpecialStatus.Builder>
    {
        [ProtoMember(1)] PopsicleList<CCStoreDailySpcecialState> states_ = new PopsicleList<CCStoreDailySpcecialState>();
        [ProtoMember(2)] long? refreshTime_;

        public IList<CCStoreDailySpcecialState> StatesList { get { return states_; } }
        public int StatesCount { get { return states_.Count; } }
        /// <summary>
        /// Nothing checks the index here, so i must lie in 0 to StatesCount - 1.
        /// </summary>
        public CCStoreDailySpcecialState GetStates(int i) { return states_[i]; }
        public long RefreshTime { get { return refreshTime_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCStoreDailySpecialStatus, Builder>
        {
            public IPopsicleList<CCStoreDailySpcecialState> StatesList { get { return M.states_; } }
            public Builder AddStates(CCStoreDailySpcecialState v) { M.states_.Add(v); return this; }
            public Builder SetRefreshTime(long v) { M.refreshTime_ = v; return this; }
        }
    }
}
