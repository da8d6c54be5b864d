/*
 * Couples an integer state with a nested CCStrickRequest. State returns 0 when unset, and Strick
 * returns CCStrickRequest.DefaultInstance rather than null, so callers can read its fields
 * directly.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCOperateDataStrick : GeneratedMessage<CCOperateDataStrick, CCOperateDataStrick.Builder>
    {
        [ProtoMember(1)] int? state_;
        [ProtoMember(2)] CCStrickRequest strick_;

        public int State { get { return state_ ?? 0; } }
        public CCStrickRequest Strick { get { return strick_ ?? CCStrickRequest.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCOperateDataStrick, Builder>
        {
            public Builder SetState(int v) { M.state_ = v; return this; }
            public Builder SetStrick(CCStrickRequest v) { M.strick_ = v; return this; }
        }
    }
}
