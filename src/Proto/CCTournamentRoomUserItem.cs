/*
 * Pairs an int CurScore with a nested CCTournamentSocreData as protobuf-net fields 1 and 2.
 * CurScore reads 0 when unset, and TScoreData falls back to CCTournamentSocreData.DefaultInstance,
 * so callers can read its counts without a null check.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCTournamentRoomUserItem : GeneratedMessage<CCTournamentRoomUserItem, CCTournamentRoomUserItem.Builder>
    {
        [ProtoMember(1)] int? curScore_;
        [ProtoMember(2)] CCTournamentSocreData tScoreData_;

        public int CurScore { get { return curScore_ ?? 0; } }
        public CCTournamentSocreData TScoreData { get { return tScoreData_ ?? CCTournamentSocreData.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCTournamentRoomUserItem, Builder>
        {
            public Builder SetCurScore(int v) { M.curScore_ = v; return this; }
            public Builder SetTScoreData(CCTournamentSocreData v) { M.tScoreData_ = v; return this; }
        }
    }
}
