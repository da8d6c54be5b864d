/*
 * Carries a CombId string and a Name string. Both getters yield "" when the field is unset, so an
 * absent CombId reaches readers as an empty string.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCChangeReplayNameRequest : GeneratedMessage<CCChangeReplayNameRequest, CCChangeReplayNameRequest.Builder>
    {
        [ProtoMember(1)] string combId_;
        [ProtoMember(2)] string name_;

        public string CombId { get { return combId_ ?? ""; } }
        public string Name { get { return name_ ?? ""; } }

        public sealed class Builder : GeneratedBuilder<CCChangeReplayNameRequest, Builder>
        {
            public Builder SetCombId(string v) { M.combId_ = v; return this; }
            public Builder SetName(string v) { M.name_ = v; return this; }
        }
    }
}
