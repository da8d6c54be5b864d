/*
 * Carries one optional integer, Result, as field 1; the getter returns 0 when it was never set,
 * and SetResult stores the value and returns the builder.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCSelectClubSuitInGameResponse : GeneratedMessage<CCSelectClubSuitInGameResponse, CCSelectClubSuitInGameResponse.Builder>
    {
        [ProtoMember(1)] int? result_;

        public int Result { get { return result_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCSelectClubSuitInGameResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
        }
    }
}
