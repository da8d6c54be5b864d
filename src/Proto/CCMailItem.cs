/*
 * Describes one mail entry: a 64-bit id, an integer state, title and content strings, and a
 * repeated list of attachment items. Scalars fall back to 0 or "" when unset.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCMailItem : GeneratedMessage<CCMailItem, CCMailItem.Builder>
    {
        [ProtoMember(1)] long? mailId_;
        [ProtoMember(2)] int? state_;
        [ProtoMember(3)] string title_;
        [ProtoMember(4)] string content_;
        /// <summary>
        /// The list is created by the field initializer, so AttachmentList starts empty rather than
        /// null; AddAttachment appends, so duplicates are kept and order follows the calls.
        /// </summary>
        [ProtoMember(5)] PopsicleList<CCItem> attachment_ = new PopsicleList<CCItem>();

        public long MailId { get { return mailId_ ?? 0; } }
        public int State { get { return state_ ?? 0; } }
        public string Title { get { return title_ ?? ""; } }
        public string Content { get { return content_ ?? ""; } }
        /// <summary>
        /// Returns the stored list itself, not a copy.
        /// </summary>
        public IList<CCItem> AttachmentList { get { return attachment_; } }

        public sealed class Builder : GeneratedBuilder<CCMailItem, Builder>
        {
            public Builder SetMailId(long v) { M.mailId_ = v; return this; }
            public Builder SetState(int v) { M.state_ = v; return this; }
            public Builder SetTitle(string v) { M.title_ = v; return this; }
            public Builder SetContent(string v) { M.content_ = v; return this; }
            public Builder AddAttachment(CCItem v) { M.attachment_.Add(v); return this; }
        }
    }
}
