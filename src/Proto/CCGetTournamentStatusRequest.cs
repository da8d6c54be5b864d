/*
 * Declares a protobuf contract with no fields and a Builder with no setters.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetTournamentStatusRequest : GeneratedMessage<CCGetTournamentStatusRequest, CCGetTournamentStatusRequest.Builder>
    {
        public sealed class Builder : GeneratedBuilder<CCGetTournamentStatusRequest, Builder>
        {
        }
    }
}
