/*
 * Declares a protobuf contract with no fields and a Builder with no setters, so only the message
 * type itself is sent.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetItemChangeDetailsRequest : GeneratedMessage<CCGetItemChangeDetailsRequest, CCGetItemChangeDetailsRequest.Builder>
    {
        public sealed class Builder : GeneratedBuilder<CCGetItemChangeDetailsRequest, Builder>
        {
        }
    }
}
