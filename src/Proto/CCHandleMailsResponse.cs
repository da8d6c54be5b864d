/*
 * Reply with a result code, a handle type, user data and a repeated list of 64-bit mail ids under
 * tags 1 to 4. The scalar getters fall back to 0 and UserData falls back to
 * CCUserData.DefaultInstance, so none of them returns null. The id list starts empty, so
 * MailIdsCount is 0 when no ids came back.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCHandleMailsResponse : GeneratedMessage<CCHandleMailsResponse, CCHandleMailsResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] int? handleType_;
        [ProtoMember(3)] CCUserData userData_;
        [ProtoMember(4)] PopsicleList<long> mailIds_ = new PopsicleList<long>();

        public int Result { get { return result_ ?? 0; } }
        public int HandleType { get { return handleType_ ?? 0; } }
        public CCUserData UserData { get { return userData_ ?? CCUserData.DefaultInstance; } }
        public IList<long> MailIdsList { get { return mailIds_; } }
        public int MailIdsCount { get { return mailIds_.Count; } }
        /// <summary>
        /// Returns a long directly, so i must lie in 0..MailIdsCount-1. An empty list has no valid
        /// index.
        /// </summary>
        public long GetMailIds(int i) { return mailIds_[i]; }

        public sealed class Builder : GeneratedBuilder<CCHandleMailsResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetHandleType(int v) { M.handleType_ = v; return this; }
            public Builder SetUserData(CCUserData v) { M.userData_ = v; return this; }
            public IPopsicleList<long> MailIdsList { get { return M.mailIds_; } }
            public Builder AddMailIds(long v) { M.mailIds_.Add(v); return this; }
        }
    }
}
