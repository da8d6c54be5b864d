/*
 * Pairs ints Result and Grade with two nested messages, CCTournamentState and CCBaseData, as
 * protobuf-net fields 1 to 4. The int getters fall back to 0 and the message getters fall back to
 * their type's DefaultInstance, so no getter returns null.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCSignUpTournamentResponse : GeneratedMessage<CCSignUpTournamentResponse, CCSignUpTournamentResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] int? grade_;
        [ProtoMember(3)] CCTournamentState tnmtState_;
        [ProtoMember(4)] CCBaseData baseData_;

        public int Result { get { return result_ ?? 0; } }
        public int Grade { get { return grade_ ?? 0; } }
        /// <summary>
        /// A missing state yields DefaultInstance rather than null, so this getter cannot tell an
        /// absent field from a default one.
        /// </summary>
        public CCTournamentState TnmtState { get { return tnmtState_ ?? CCTournamentState.DefaultInstance; } }
        public CCBaseData BaseData { get { return baseData_ ?? CCBaseData.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCSignUpTournamentResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetGrade(int v) { M.grade_ = v; return this; }
            public Builder SetTnmtState(CCTournamentState v) { M.tnmtState_ = v; return this; }
            public Builder SetBaseData(CCBaseData v) { M.baseData_ = v; return this; }
        }
    }
}
