/*
 * Wraps one nested CCUploadBallStatusRequest under field 1; Request falls back to
 * CCUploadBallStatusRequest.DefaultInstance when unset, so readers get a non-null object even from
 * an empty message.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCPVPUploadBallStatusResponse : GeneratedMessage<CCPVPUploadBallStatusResponse, CCPVPUploadBallStatusResponse.Builder>
    {
        [ProtoMember(1)] CCUploadBallStatusRequest request_;

        public CCUploadBallStatusRequest Request { get { return request_ ?? CCUploadBallStatusRequest.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCPVPUploadBallStatusResponse, Builder>
        {
            public Builder SetRequest(CCUploadBallStatusRequest v) { M.request_ = v; return this; }
        }
    }
}
