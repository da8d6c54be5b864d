/*
 * Groups four optional nested messages, Strick, BallMoves, BallMoveStop and Chats, under field
 * numbers 1 to 4. Each getter returns the nested type's DefaultInstance when its field is unset,
 * so a reader touching all four never hits null but cannot tell from the getter alone which parts
 * the sender filled in.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCOperateData : GeneratedMessage<CCOperateData, CCOperateData.Builder>
    {
        [ProtoMember(1)] CCOperateDataStrick strick_;
        [ProtoMember(2)] CCOperateDataBallMoves ballMoves_;
        [ProtoMember(3)] CCOperateDataBallMoveStop ballMoveStop_;
        [ProtoMember(4)] CCOpreateChat chats_;

        public CCOperateDataStrick Strick { get { return strick_ ?? CCOperateDataStrick.DefaultInstance; } }
        public CCOperateDataBallMoves BallMoves { get { return ballMoves_ ?? CCOperateDataBallMoves.DefaultInstance; } }
        public CCOperateDataBallMoveStop BallMoveStop { get { return ballMoveStop_ ?? CCOperateDataBallMoveStop.DefaultInstance; } }
        public CCOpreateChat Chats { get { return chats_ ?? CCOpreateChat.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCOperateData, Builder>
        {
            public Builder SetStrick(CCOperateDataStrick v) { M.strick_ = v; return this; }
            public Builder SetBallMoves(CCOperateDataBallMoves v) { M.ballMoves_ = v; return this; }
            public Builder SetBallMoveStop(CCOperateDataBallMoveStop v) { M.ballMoveStop_ = v; return this; }
            public Builder SetChats(CCOpreateChat v) { M.chats_ = v; return this; }
        }
    }
}
