/*
 * Declares a protobuf contract with no fields. Its nested Builder adds no setters, so the message
 * carries nothing beyond its type.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetHistoryRankStatusRequest : GeneratedMessage<CCGetHistoryRankStatusRequest, CCGetHistoryRankStatusRequest.Builder>
    {
        public sealed class Builder : GeneratedBuilder<CCGetHistoryRankStatusRequest, Builder>
        {
        }
    }
}
