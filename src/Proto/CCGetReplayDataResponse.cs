/*
 * Reply that pairs a result code with one nested operate-data message. When either field is
 * absent, the getters return 0 and CCOperateData.DefaultInstance, so reading Data never yields
 * null.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetReplayDataResponse : GeneratedMessage<CCGetReplayDataResponse, CCGetReplayDataResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] CCOperateData data_;

        public int Result { get { return result_ ?? 0; } }
        public CCOperateData Data { get { return data_ ?? CCOperateData.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCGetReplayDataResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetData(CCOperateData v) { M.data_ = v; return this; }
        }
    }
}
