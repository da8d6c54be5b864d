/*
 * Describes one club by id, level and card count, all ints at tags 1 to 3, each read as 0 when
 * unset. CCAssetData holds a repeated list of these.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCClubItem : GeneratedMessage<CCClubItem, CCClubItem.Builder>
    {
        [ProtoMember(1)] int? id_;
        [ProtoMember(2)] int? lv_;
        [ProtoMember(3)] int? cardNum_;

        public int Id { get { return id_ ?? 0; } }
        public int Lv { get { return lv_ ?? 0; } }
        public int CardNum { get { return cardNum_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCClubItem, Builder>
        {
            public Builder SetId(int v) { M.id_ = v; return this; }
            public Builder SetLv(int v) { M.lv_ = v; return this; }
            public Builder SetCardNum(int v) { M.cardNum_ = v; return this; }
        }
    }
}
