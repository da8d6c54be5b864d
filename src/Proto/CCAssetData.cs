/*
 * Groups asset data into one optional item and two repeated lists, one of clubs and one of time
 * boxes. Both lists are created empty along with the message, so reads never see null, and a
 * repeated field with no entries has count 0.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCAssetData : GeneratedMessage<CCAssetData, CCAssetData.Builder>
    {
        [ProtoMember(1)] CCItem changeName_;
        [ProtoMember(2)] PopsicleList<CCClubItem> clubs_ = new PopsicleList<CCClubItem>();
        [ProtoMember(3)] PopsicleList<CCTimeBoxItem> timeBoxes_ = new PopsicleList<CCTimeBoxItem>();

        public CCItem ChangeName { get { return changeName_ ?? CCItem.DefaultInstance; } }
        /// <summary>
        /// Returns the backing list itself, not a copy. GetClubs(i) indexes this same list and
        /// needs 0 &lt;= i &lt; ClubsCount.
        /// </summary>
        public IList<CCClubItem> ClubsList { get { return clubs_; } }
        public int ClubsCount { get { return clubs_.Count; } }
        public CCClubItem GetClubs(int i) { return clubs_[i]; }
        public IList<CCTimeBoxItem> TimeBoxesList { get { return timeBoxes_; } }

        public sealed class Builder : GeneratedBuilder<CCAssetData, Builder>
        {
            public Builder SetChangeName(CCItem v) { M.changeName_ = v; return this; }
            public IPopsicleList<CCClubItem> ClubsList { get { return M.clubs_; } }
            public Builder AddClubs(CCClubItem v) { M.clubs_.Add(v); return this; }
            /// <summary>
            /// Appends one time box, so TimeBoxesList keeps the order of the AddTimeBoxes calls.
            /// </summary>
            public Builder AddTimeBoxes(CCTimeBoxItem v) { M.timeBoxes_.Add(v); return this; }
        }
    }
}
