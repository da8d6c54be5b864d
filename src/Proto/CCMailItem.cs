using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCMailItem : GeneratedMessage<CCMailItem, CCMailItem.Builder>
    {
        [ProtoMember(1)] long? mailId_;

        public long MailId { get { return mailId_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCMailItem, Builder>
        {
            public Builder SetMailId(long v) { M.mailId_ = v; return this; }
        }
    }
}
