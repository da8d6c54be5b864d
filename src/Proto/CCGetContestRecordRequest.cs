/*
 * Has no fields, so the request encodes as an empty message and only its type carries meaning.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetContestRecordRequest : GeneratedMessage<CCGetContestRecordRequest, CCGetContestRecordRequest.Builder>
    {
        public sealed class Builder : GeneratedBuilder<CCGetContestRecordRequest, Builder>
        {
        }
    }
}
