/*
 * Declares a protobuf contract with no fields and a Builder with no setters, so only the message
 * type is sent.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetSevenHoleRewardStatusRequest : GeneratedMessage<CCGetSevenHoleRewardStatusRequest, CCGetSevenHoleRewardStatusRequest.Builder>
    {
        public sealed class Builder : GeneratedBuilder<CCGetSevenHoleRewardStatusRequest, Builder>
        {
        }
    }
}
