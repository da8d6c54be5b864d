/*
 * Carries one optional int, Grade, as protobuf-net field 1. Grade reads 0 when unset, and the
 * Builder's SetGrade fills it and returns the builder for chaining.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCSignUpTournamentRequest : GeneratedMessage<CCSignUpTournamentRequest, CCSignUpTournamentRequest.Builder>
    {
        [ProtoMember(1)] int? grade_;

        public int Grade { get { return grade_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCSignUpTournamentRequest, Builder>
        {
            public Builder SetGrade(int v) { M.grade_ = v; return this; }
        }
    }
}
