/*
 * Groups ints PeriodId and Grade with a repeated list of CCTournamentState as protobuf-net fields
 * 1 to 3. The ints read 0 when unset. The list is created empty, so StatesList, StatesCount and
 * GetStates work on a message with no states, and the Builder's AddStates appends to it.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCTournamentStatus : GeneratedMessage<CCTournamentStatus, CCTournamentStatus.Builder>
    {
        [ProtoMember(1)] int? periodId_;
        [ProtoMember(2)] int? grade_;
        [ProtoMember(3)] PopsicleList<CCTournamentState> states_ = new PopsicleList<CCTournamentState>();

        public int PeriodId { get { return periodId_ ?? 0; } }
        public int Grade { get { return grade_ ?? 0; } }
        public IList<CCTournamentState> StatesList { get { return states_; } }
        public int StatesCount { get { return states_.Count; } }
        /// <summary>
        /// Nothing checks the index here, so i must be in 0 to StatesCount - 1.
        /// </summary>
        public CCTournamentState GetStates(int i) { return states_[i]; }

        public sealed class Builder : GeneratedBuilder<CCTournamentStatus, Builder>
        {
            public Builder SetPeriodId(int v) { M.periodId_ = v; return this; }
            public Builder SetGrade(int v) { M.grade_ = v; return this; }
            public IPopsicleList<CCTournamentState> StatesList { get { return M.states_; } }
            public Builder AddStates(CCTournamentState v) { M.states_.Add(v); return this; }
        }
    }
}
