/*
 * Holds six int counters, HoleCnt, AlbsCnt, EagleCnt, BirdCnt, ParCnt and ClubCnt, as protobuf-net
 * fields 1 to 6, and is nested in CCTournamentRoomUserItem. Every getter returns 0 for an unset
 * field, so a message that sets only some counters reads 0 for the rest.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCTournamentSocreData : GeneratedMessage<CCTournamentSocreData, CCTournamentSocreData.Builder>
    {
        [ProtoMember(1)] int? holeCnt_;
        [ProtoMember(2)] int? albsCnt_;
        [ProtoMember(3)] int? eagleCnt_;
        [ProtoMember(4)] int? birdCnt_;
        [ProtoMember(5)] int? parCnt_;
        [ProtoMember(6)] int? clubCnt_;

        public int HoleCnt { get { return holeCnt_ ?? 0; } }
        public int AlbsCnt { get { return albsCnt_ ?? 0; } }
        public int EagleCnt { get { return eagleCnt_ ?? 0; } }
        public int BirdCnt { get { return birdCnt_ ?? 0; } }
        public int ParCnt { get { return parCnt_ ?? 0; } }
        public int ClubCnt { get { return clubCnt_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCTournamentSocreData, Builder>
        {
            /// <summary>
            /// Each setter stores its value and returns the same builder, so all six counters can
            /// be set in one chained expression.
            /// </summary>
            public Builder SetHoleCnt(int v) { M.holeCnt_ = v; return this; }
            public Builder SetAlbsCnt(int v) { M.albsCnt_ = v; return this; }
            public Builder SetEagleCnt(int v) { M.eagleCnt_ = v; return this; }
            public Builder SetBirdCnt(int v) { M.birdCnt_ = v; return this; }
            public Builder SetParCnt(int v) { M.parCnt_ = v; return this; }
            public Builder SetClubCnt(int v) { M.clubCnt_ = v; return this; }
        }
    }
}
