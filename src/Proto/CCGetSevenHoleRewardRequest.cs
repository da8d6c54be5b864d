/*
 * Declares a protobuf contract with no fields, so only its type is sent. Its Builder has no
 * setters.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetSevenHoleRewardRequest : GeneratedMessage<CCGetSevenHoleRewardRequest, CCGetSevenHoleRewardRequest.Builder>
    {
        public sealed class Builder : GeneratedBuilder<CCGetSevenHoleRewardRequest, Builder>
        {
        }
    }
}
