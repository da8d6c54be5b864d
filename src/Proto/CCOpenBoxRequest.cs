/*
 * Request of two optional integers, Type and Id, as fields 1 and 2; both getters read 0 when
 * unset, so an Id of 0 may mean either an explicit 0 or no value.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCOpenBoxRequest : GeneratedMessage<CCOpenBoxRequest, CCOpenBoxRequest.Builder>
    {
        [ProtoMember(1)] int? type_;
        [ProtoMember(2)] int? id_;

        public int Type { get { return type_ ?? 0; } }
        public int Id { get { return id_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCOpenBoxRequest, Builder>
        {
            public Builder SetType(int v) { M.type_ = v; return this; }
            public Builder SetId(int v) { M.id_ = v; return this; }
        }
    }
}
