/*
 * Describes one suit as a suit id and two int lists, club ids and club levels. The two lists are
 * filled independently, and the code does not tie their lengths together. A reader pairing entries
 * by index must check both counts; for example, with ClubIdsCount 3 and ClubLvsCount 2,
 * GetClubLvs(2) is out of range.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCClubSuitItem : GeneratedMessage<CCClubSuitItem, CCClubSuitItem.Builder>
    {
        [ProtoMember(1)] int? suitId_;
        [ProtoMember(2)] PopsicleList<int> clubIds_ = new PopsicleList<int>();
        [ProtoMember(3)] PopsicleList<int> clubLvs_ = new PopsicleList<int>();

        public int SuitId { get { return suitId_ ?? 0; } }
        public IList<int> ClubIdsList { get { return clubIds_; } }
        public int ClubIdsCount { get { return clubIds_.Count; } }
        public int GetClubIds(int i) { return clubIds_[i]; }
        public IList<int> ClubLvsList { get { return clubLvs_; } }
        public int ClubLvsCount { get { return clubLvs_.Count; } }
        public int GetClubLvs(int i) { return clubLvs_[i]; }

        public sealed class Builder : GeneratedBuilder<CCClubSuitItem, Builder>
        {
            public Builder SetSuitId(int v) { M.suitId_ = v; return this; }
            public IPopsicleList<int> ClubIdsList { get { return M.clubIds_; } }
            public Builder AddClubIds(int v) { M.clubIds_.Add(v); return this; }
            /// <summary>
            /// Passes the whole sequence to the list's Add overload in one call, which appends its
            /// elements after any entries already present.
            /// </summary>
            public Builder AddRangeClubIds(IEnumerable<int> v) { M.clubIds_.Add(v); return this; }
            public IPopsicleList<int> ClubLvsList { get { return M.clubLvs_; } }
            public Builder AddClubLvs(int v) { M.clubLvs_.Add(v); return this; }
            /// <summary>
            /// Same bulk append as above, applied to the level list only, so the id list is not
            /// touched.
            /// </summary>
            public Builder AddRangeClubLvs(IEnumerable<int> v) { M.clubLvs_.Add(v); return this; }
        }
    }
}
