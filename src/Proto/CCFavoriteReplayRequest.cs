/*
 * Carries a single CombId string at tag 1, which reads as "" when unset.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCFavoriteReplayRequest : GeneratedMessage<CCFavoriteReplayRequest, CCFavoriteReplayRequest.Builder>
    {
        [ProtoMember(1)] string combId_;

        public string CombId { get { return combId_ ?? ""; } }

        public sealed class Builder : GeneratedBuilder<CCFavoriteReplayRequest, Builder>
        {
            public Builder SetCombId(string v) { M.combId_ = v; return this; }
        }
    }
}
