/*
 * Declares a protobuf contract with no fields and a Builder with no setters, so only the message
 * type is sent.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetStoreDailySpecialRequest : GeneratedMessage<CCGetStoreDailySpecialRequest, CCGetStoreDailySpecialRequest.Builder>
    {
        public sealed class Builder : GeneratedBuilder<CCGetStoreDailySpecialRequest, Builder>
        {
        }
    }
}
