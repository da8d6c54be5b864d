/*
 * Carries a reply with a result code, a boolean flag and a repeated list of mail entries. The list
 * starts empty, so ExitemsCount is 0 when no entries arrived. GetExitems(i) needs i in
 * 0..ExitemsCount-1.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetMailsResponse : GeneratedMessage<CCGetMailsResponse, CCGetMailsResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] bool? serverPush_;
        [ProtoMember(3)] PopsicleList<CCExMailItem> exitems_ = new PopsicleList<CCExMailItem>();

        public int Result { get { return result_ ?? 0; } }
        /// <summary>
        /// An unset flag reads as false, the same as an explicit false, because the getter replaces
        /// null with false.
        /// </summary>
        public bool ServerPush { get { return serverPush_ ?? false; } }
        public IList<CCExMailItem> ExitemsList { get { return exitems_; } }
        public int ExitemsCount { get { return exitems_.Count; } }
        public CCExMailItem GetExitems(int i) { return exitems_[i]; }

        public sealed class Builder : GeneratedBuilder<CCGetMailsResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetServerPush(bool v) { M.serverPush_ = v; return this; }
            public IPopsicleList<CCExMailItem> ExitemsList { get { return M.exitems_; } }
            public Builder AddExitems(CCExMailItem v) { M.exitems_.Add(v); return this; }
        }
    }
}
