/*
 * Request message with one optional string under tag 1. The CombId getter returns an empty string
 * when the field was never set, so callers need no null check.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetReplayDataRequest : GeneratedMessage<CCGetReplayDataRequest, CCGetReplayDataRequest.Builder>
    {
        [ProtoMember(1)] string combId_;

        public string CombId { get { return combId_ ?? ""; } }

        public sealed class Builder : GeneratedBuilder<CCGetReplayDataRequest, Builder>
        {
            public Builder SetCombId(string v) { M.combId_ = v; return this; }
        }
    }
}
