/*
 * Returns contest records as a result code at tag 1 and two lists of extended contest items,
 * recent ones at tag 2 and favorites at tag 3. Both lists start empty and grow only through the
 * builder's Add calls. Readers use the list properties, which return the backing lists directly.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetContestRecordResponse : GeneratedMessage<CCGetContestRecordResponse, CCGetContestRecordResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] PopsicleList<CCExContestItem> recentItems_ = new PopsicleList<CCExContestItem>();
        [ProtoMember(3)] PopsicleList<CCExContestItem> favItems_ = new PopsicleList<CCExContestItem>();

        public int Result { get { return result_ ?? 0; } }
        public IList<CCExContestItem> RecentItemsList { get { return recentItems_; } }
        public IList<CCExContestItem> FavItemsList { get { return favItems_; } }

        public sealed class Builder : GeneratedBuilder<CCGetContestRecordResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder AddRecentItems(CCExContestItem v) { M.recentItems_.Add(v); return this; }
            public Builder AddFavItems(CCExContestItem v) { M.favItems_.Add(v); return this; }
        }
    }
}
