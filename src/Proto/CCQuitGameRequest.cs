/*
 * Declares a message type with no fields and a builder with no setters.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCQuitGameRequest : GeneratedMessage<CCQuitGameRequest, CCQuitGameRequest.Builder>
    {
        public sealed class Builder : GeneratedBuilder<CCQuitGameRequest, Builder>
        {
        }
    }
}
