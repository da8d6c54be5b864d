/*
 * Declares no fields, so it encodes as an empty message and its builder has nothing to set.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCContestItem : GeneratedMessage<CCContestItem, CCContestItem.Builder>
    {
        public sealed class Builder : GeneratedBuilder<CCContestItem, Builder>
        {
        }
    }
}
