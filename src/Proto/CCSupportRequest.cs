/*
 * Carries one string, Content, as protobuf-net field 1. Content reads as the empty string when it
 * is unset or was set to null through the Builder.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCSupportRequest : GeneratedMessage<CCSupportRequest, CCSupportRequest.Builder>
    {
        [ProtoMember(1)] string content_;

        public string Content { get { return content_ ?? ""; } }

        public sealed class Builder : GeneratedBuilder<CCSupportRequest, Builder>
        {
            public Builder SetContent(string v) { M.content_ = v; return this; }
        }
    }
}
