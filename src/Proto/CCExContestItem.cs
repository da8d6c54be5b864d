/*
 * Extends a contest item with a list of user replay items, holding the contest in field 1 and the
 * repeated replays in field 2. An unset contest reads as the field-less CCContestItem default. The
 * replay list starts empty, so UrItemsCount is 0 until items are added.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCExContestItem : GeneratedMessage<CCExContestItem, CCExContestItem.Builder>
    {
        [ProtoMember(1)] CCContestItem contestItem_;
        [ProtoMember(2)] PopsicleList<CCUserReplayItem> urItems_ = new PopsicleList<CCUserReplayItem>();

        public CCContestItem ContestItem { get { return contestItem_ ?? CCContestItem.DefaultInstance; } }
        public IList<CCUserReplayItem> UrItemsList { get { return urItems_; } }
        public int UrItemsCount { get { return urItems_.Count; } }
        /// <summary>
        /// i must lie in 0..UrItemsCount-1.
        /// </summary>
        public CCUserReplayItem GetUrItems(int i) { return urItems_[i]; }

        public sealed class Builder : GeneratedBuilder<CCExContestItem, Builder>
        {
            public Builder SetContestItem(CCContestItem v) { M.contestItem_ = v; return this; }
            public IPopsicleList<CCUserReplayItem> UrItemsList { get { return M.urItems_; } }
            public Builder AddUrItems(CCUserReplayItem v) { M.urItems_.Add(v); return this; }
        }
    }
}
