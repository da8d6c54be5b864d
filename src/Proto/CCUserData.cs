using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCUserData : GeneratedMessage<CCUserData, CCUserData.Builder>
    {
        public sealed class Builder : GeneratedBuilder<CCUserData, Builder>
        {
        }
    }
}
