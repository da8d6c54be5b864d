/*
 * Six optional fields, three integers and three strings numbered 1 to 6, each exposed through a
 * getter that returns 0 or "" when the field was never set. Setters store a value and return the
 * builder, so a message can be filled in one chained expression such as
 * builder.SetShowType(1).SetTitle(t).
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCNoticeItem : GeneratedMessage<CCNoticeItem, CCNoticeItem.Builder>
    {
        [ProtoMember(1)] int? showType_;
        [ProtoMember(2)] string title_;
        [ProtoMember(3)] string content_;
        /// <summary>
        /// Field numbers interleave types: field 4 is an integer between string fields 3 and 5, so
        /// each ProtoMember number must stay with its own field if the declarations are reordered.
        /// </summary>
        [ProtoMember(4)] int? doneType_;
        [ProtoMember(5)] string endTimeContent_;
        [ProtoMember(6)] int? endTimeDoneType_;

        public int ShowType { get { return showType_ ?? 0; } }
        public string Title { get { return title_ ?? ""; } }
        public string Content { get { return content_ ?? ""; } }
        public int DoneType { get { return doneType_ ?? 0; } }
        public string EndTimeContent { get { return endTimeContent_ ?? ""; } }
        public int EndTimeDoneType { get { return endTimeDoneType_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCNoticeItem, Builder>
        {
            public Builder SetShowType(int v) { M.showType_ = v; return this; }
            public Builder SetTitle(string v) { M.title_ = v; return this; }
            public Builder SetContent(string v) { M.content_ = v; return this; }
            public Builder SetDoneType(int v) { M.doneType_ = v; return this; }
            public Builder SetEndTimeContent(string v) { M.endTimeContent_ = v; return this; }
            public Builder SetEndTimeDoneType(int v) { M.endTimeDoneType_ = v; return this; }
        }
    }
}
