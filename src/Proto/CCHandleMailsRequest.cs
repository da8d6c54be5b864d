/*
 * Request with an integer handle type, a single 64-bit mail id, and a repeated list of 64-bit mail
 * ids under tag 3. The single id and the list are separate fields, so setting one leaves the other
 * untouched. MailId reads 0 when it was never set.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCHandleMailsRequest : GeneratedMessage<CCHandleMailsRequest, CCHandleMailsRequest.Builder>
    {
        [ProtoMember(1)] int? handleType_;
        [ProtoMember(2)] long? mailId_;
        [ProtoMember(3)] PopsicleList<long> mailIds_ = new PopsicleList<long>();

        public int HandleType { get { return handleType_ ?? 0; } }
        public long MailId { get { return mailId_ ?? 0; } }
        /// <summary>
        /// This message has no count or indexed getter, so read the count through
        /// MailIdsList.Count. On the Builder, AddMailIds is the only way to fill the list.
        /// </summary>
        public IList<long> MailIdsList { get { return mailIds_; } }

        public sealed class Builder : GeneratedBuilder<CCHandleMailsRequest, Builder>
        {
            public Builder SetHandleType(int v) { M.handleType_ = v; return this; }
            public Builder SetMailId(long v) { M.mailId_ = v; return this; }
            public Builder AddMailIds(long v) { M.mailIds_.Add(v); return this; }
        }
    }
}
