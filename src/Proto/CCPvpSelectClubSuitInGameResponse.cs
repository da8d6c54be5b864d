/*
 * Declares a message with no fields and a builder with no setters, so this type holds no data of
 * its own.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCPvpSelectClubSuitInGameResponse : GeneratedMessage<CCPvpSelectClubSuitInGameResponse, CCPvpSelectClubSuitInGameResponse.Builder>
    {
        public sealed class Builder : GeneratedBuilder<CCPvpSelectClubSuitInGameResponse, Builder>
        {
        }
    }
}
