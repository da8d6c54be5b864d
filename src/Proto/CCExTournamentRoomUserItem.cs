/*
 * Pairs a tournament room user item with simple user data, following the same wrapping pattern as
 * CCExMailItem. Both getters return default instances instead of null, so UserItem and SUserData
 * can be read without null checks.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCExTournamentRoomUserItem : GeneratedMessage<CCExTournamentRoomUserItem, CCExTournamentRoomUserItem.Builder>
    {
        [ProtoMember(1)] CCTournamentRoomUserItem userItem_;
        [ProtoMember(2)] CCSimpleUserData sUserData_;

        public CCTournamentRoomUserItem UserItem { get { return userItem_ ?? CCTournamentRoomUserItem.DefaultInstance; } }
        public CCSimpleUserData SUserData { get { return sUserData_ ?? CCSimpleUserData.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCExTournamentRoomUserItem, Builder>
        {
            public Builder SetUserItem(CCTournamentRoomUserItem v) { M.userItem_ = v; return this; }
            public Builder SetSUserData(CCSimpleUserData v) { M.sUserData_ = v; return this; }
        }
    }
}
