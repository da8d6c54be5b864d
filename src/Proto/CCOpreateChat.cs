/*
 * Wraps a single repeated list of chat request messages under field number 1. The list is created
 * with the message, so OppoChatsCount is 0 until AddOppoChats appends entries in call order.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCOpreateChat : GeneratedMessage<CCOpreateChat, CCOpreateChat.Builder>
    {
        [ProtoMember(1)] PopsicleList<CCChatRequest> oppoChats_ = new PopsicleList<CCChatRequest>();

        public IList<CCChatRequest> OppoChatsList { get { return oppoChats_; } }
        public int OppoChatsCount { get { return oppoChats_.Count; } }
        public CCChatRequest GetOppoChats(int i) { return oppoChats_[i]; }

        public sealed class Builder : GeneratedBuilder<CCOpreateChat, Builder>
        {
            /// <summary>
            /// Builder and message share this same list field, so the builder's OppoChatsList shows
            /// every entry AddOppoChats has added.
            /// </summary>
            public IPopsicleList<CCChatRequest> OppoChatsList { get { return M.oppoChats_; } }
            public Builder AddOppoChats(CCChatRequest v) { M.oppoChats_.Add(v); return this; }
        }
    }
}
