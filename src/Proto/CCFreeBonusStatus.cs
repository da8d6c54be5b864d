/*
 * Tracks free bonus data as a list of bonus item states plus a 64-bit video reset time. The list
 * starts empty, so ItemsCount is 0 when no entries were added, and an unset reset time reads as 0.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCFreeBonusStatus : GeneratedMessage<CCFreeBonusStatus, CCFreeBonusStatus.Builder>
    {
        [ProtoMember(1)] PopsicleList<CCFreeBonusItemState> items_ = new PopsicleList<CCFreeBonusItemState>();
        [ProtoMember(2)] long? videoResetTime_;

        public IList<CCFreeBonusItemState> ItemsList { get { return items_; } }
        public int ItemsCount { get { return items_.Count; } }
        /// <summary>
        /// i must lie in 0..ItemsCount-1.
        /// </summary>
        public CCFreeBonusItemState GetItems(int i) { return items_[i]; }
        public long VideoResetTime { get { return videoResetTime_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCFreeBonusStatus, Builder>
        {
            public IPopsicleList<CCFreeBonusItemState> ItemsList { get { return M.items_; } }
            public Builder AddItems(CCFreeBonusItemState v) { M.items_.Add(v); return this; }
            public Builder SetVideoResetTime(long v) { M.videoResetTime_ = v; return this; }
        }
    }
}
