/*
 * Declares a protobuf contract with no fields and a Builder with no setters.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetVsModeStatusRequest : GeneratedMessage<CCGetVsModeStatusRequest, CCGetVsModeStatusRequest.Builder>
    {
        public sealed class Builder : GeneratedBuilder<CCGetVsModeStatusRequest, Builder>
        {
        }
    }
}
