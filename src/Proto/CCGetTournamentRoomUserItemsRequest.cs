/*
 * Request with four optional integers under tags 1 to 4. Each getter returns 0 when its field is
 * null, so a caller cannot tell an unset field from an explicit zero. Each Builder setter stores
 * one value and returns the Builder for chaining.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetTournamentRoomUserItemsRequest : GeneratedMessage<CCGetTournamentRoomUserItemsRequest, CCGetTournamentRoomUserItemsRequest.Builder>
    {
        [ProtoMember(1)] int? periodId_;
        [ProtoMember(2)] int? grade_;
        [ProtoMember(3)] int? type_;
        [ProtoMember(4)] int? nth_;

        /// <summary>
        /// A field counts as present only after its setter has run. Before that the field stays
        /// null, and the getter reports 0.
        /// </summary>
        public int PeriodId { get { return periodId_ ?? 0; } }
        public int Grade { get { return grade_ ?? 0; } }
        public int Type { get { return type_ ?? 0; } }
        public int Nth { get { return nth_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCGetTournamentRoomUserItemsRequest, Builder>
        {
            public Builder SetPeriodId(int v) { M.periodId_ = v; return this; }
            public Builder SetGrade(int v) { M.grade_ = v; return this; }
            public Builder SetType(int v) { M.type_ = v; return this; }
            public Builder SetNth(int v) { M.nth_ = v; return this; }
        }
    }
}
