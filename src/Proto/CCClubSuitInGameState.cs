/*
 * Wraps one CCClubSuitData in field 1. When the field is unset, the getter returns
 * CCClubSuitData.DefaultInstance rather than null.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCClubSuitInGameState : GeneratedMessage<CCClubSuitInGameState, CCClubSuitInGameState.Builder>
    {
        [ProtoMember(1)] CCClubSuitData clubSuitData_;

        public CCClubSuitData ClubSuitData { get { return clubSuitData_ ?? CCClubSuitData.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCClubSuitInGameState, Builder>
        {
            public Builder SetClubSuitData(CCClubSuitData v) { M.clubSuitData_ = v; return this; }
        }
    }
}
