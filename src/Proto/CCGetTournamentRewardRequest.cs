/*
 * Request with a single nested tournament spec under tag 1. Spec returns
 * CCTournamentSpec.DefaultInstance when the field was never set.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetTournamentRewardRequest : GeneratedMessage<CCGetTournamentRewardRequest, CCGetTournamentRewardRequest.Builder>
    {
        [ProtoMember(1)] CCTournamentSpec spec_;

        public CCTournamentSpec Spec { get { return spec_ ?? CCTournamentSpec.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCGetTournamentRewardRequest, Builder>
        {
            public Builder SetSpec(CCTournamentSpec v) { M.spec_ = v; return this; }
        }
    }
}
