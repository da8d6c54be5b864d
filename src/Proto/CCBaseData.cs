/*
 * Holds base profile data: two strings, coin, gem and cup counts as 64-bit values, and an int
 * league level plus avatar and frame ids. Every field is nullable, so the getters can report an
 * unset string as "" and an unset number as 0. The builder fills the fields one call at a time,
 * and the setters can be called in any order.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCBaseData : GeneratedMessage<CCBaseData, CCBaseData.Builder>
    {
        [ProtoMember(1)] string id_;
        [ProtoMember(2)] string name_;
        [ProtoMember(3)] long? coin_;
        [ProtoMember(4)] long? gem_;
        [ProtoMember(5)] int? leagueLv_;
        [ProtoMember(6)] long? cup_;
        [ProtoMember(7)] int? avatarId_;
        [ProtoMember(8)] int? avaFrameId_;

        public string Id { get { return id_ ?? ""; } }
        public string Name { get { return name_ ?? ""; } }
        /// <summary>
        /// Coin, gem and cup use long, so they can hold values beyond the int range; league level
        /// and the two ids stay int.
        /// </summary>
        public long Coin { get { return coin_ ?? 0; } }
        public long Gem { get { return gem_ ?? 0; } }
        public int LeagueLv { get { return leagueLv_ ?? 0; } }
        public long Cup { get { return cup_ ?? 0; } }
        public int AvatarId { get { return avatarId_ ?? 0; } }
        public int AvaFrameId { get { return avaFrameId_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCBaseData, Builder>
        {
            public Builder SetId(string v) { M.id_ = v; return this; }
            public Builder SetName(string v) { M.name_ = v; return this; }
            public Builder SetCoin(long v) { M.coin_ = v; return this; }
            public Builder SetGem(long v) { M.gem_ = v; return this; }
            public Builder SetLeagueLv(int v) { M.leagueLv_ = v; return this; }
            public Builder SetCup(long v) { M.cup_ = v; return this; }
            public Builder SetAvatarId(int v) { M.avatarId_ = v; return this; }
            public Builder SetAvaFrameId(int v) { M.avaFrameId_ = v; return this; }
        }
    }
}
