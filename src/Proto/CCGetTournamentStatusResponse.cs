/*
 * Reply with a result code and a nested tournament status under tags 1 and 2. Status returns
 * CCTournamentStatus.DefaultInstance when absent, so reading it never yields null.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetTournamentStatusResponse : GeneratedMessage<CCGetTournamentStatusResponse, CCGetTournamentStatusResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] CCTournamentStatus status_;

        public int Result { get { return result_ ?? 0; } }
        public CCTournamentStatus Status { get { return status_ ?? CCTournamentStatus.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCGetTournamentStatusResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetStatus(CCTournamentStatus v) { M.status_ = v; return this; }
        }
    }
}
