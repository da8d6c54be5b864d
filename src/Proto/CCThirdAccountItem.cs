/*
 * Describes one item by its int Type and SubType and a string Id, serialized as protobuf-net
 * fields 1 to 3. Unset ints read 0 and an unset Id reads as the empty string. The Builder sets
 * each field and returns itself.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCThirdAccountItem : GeneratedMessage<CCThirdAccountItem, CCThirdAccountItem.Builder>
    {
        [ProtoMember(1)] int? type_;
        [ProtoMember(2)] int? subType_;
        [ProtoMember(3)] string id_;

        public int Type { get { return type_ ?? 0; } }
        public int SubType { get { return subType_ ?? 0; } }
        public string Id { get { return id_ ?? ""; } }

        public sealed class Builder : GeneratedBuilder<CCThirdAccountItem, Builder>
        {
            public Builder SetType(int v) { M.type_ = v; return this; }
            public Builder SetSubType(int v) { M.subType_ = v; return this; }
            public Builder SetId(string v) { M.id_ = v; return this; }
        }
    }
}
