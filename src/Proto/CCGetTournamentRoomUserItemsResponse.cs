/*
 * Reply with a result code, a tournament spec and a repeated list of room user items. Spec falls
 * back to CCTournamentSpec.DefaultInstance when absent. The item list starts empty, so ItemsCount
 * is 0 when the reply had no entries. The Builder fills the spec, appends items, and returns
 * itself after each call.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetTournamentRoomUserItemsResponse : GeneratedMessage<CCGetTournamentRoomUserItemsResponse, CCGetTournamentRoomUserItemsResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] CCTournamentSpec spec_;
        [ProtoMember(3)] PopsicleList<CCExTournamentRoomUserItem> items_ = new PopsicleList<CCExTournamentRoomUserItem>();

        public int Result { get { return result_ ?? 0; } }
        public CCTournamentSpec Spec { get { return spec_ ?? CCTournamentSpec.DefaultInstance; } }
        public IList<CCExTournamentRoomUserItem> ItemsList { get { return items_; } }
        public int ItemsCount { get { return items_.Count; } }
        /// <summary>
        /// GetItems(i) reads by position and needs i in 0..ItemsCount-1. The list keeps the order
        /// in which items were added.
        /// </summary>
        public CCExTournamentRoomUserItem GetItems(int i) { return items_[i]; }

        public sealed class Builder : GeneratedBuilder<CCGetTournamentRoomUserItemsResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetSpec(CCTournamentSpec v) { M.spec_ = v; return this; }
            public IPopsicleList<CCExTournamentRoomUserItem> ItemsList { get { return M.items_; } }
            public Builder AddItems(CCExTournamentRoomUserItem v) { M.items_.Add(v); return this; }
        }
    }
}
