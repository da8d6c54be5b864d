/*
 * Asks for one free bonus by an int id. An unset id reads as 0, the same as an explicit id of 0.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetFreeBonusRequest : GeneratedMessage<CCGetFreeBonusRequest, CCGetFreeBonusRequest.Builder>
    {
        [ProtoMember(1)] int? id_;

        public int Id { get { return id_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCGetFreeBonusRequest, Builder>
        {
            public Builder SetId(int v) { M.id_ = v; return this; }
        }
    }
}
