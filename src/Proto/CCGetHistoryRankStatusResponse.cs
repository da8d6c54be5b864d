/*
 * Holds a reply made of a numeric result code and two nested status messages. The fields are
 * nullable, so an unset field stays null inside the object. The public getters turn null into 0 or
 * the nested type's DefaultInstance, so callers never receive null. The Builder sets the same
 * three fields and returns itself, so calls can be chained.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetHistoryRankStatusResponse : GeneratedMessage<CCGetHistoryRankStatusResponse, CCGetHistoryRankStatusResponse.Builder>
    {
        /// <summary>
        /// Tag numbers 1 to 3 fix the wire layout, so changing one stops older serialized data from
        /// mapping onto this field.
        /// </summary>
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] CCBestHistoryRankStatus bestStatus_;
        [ProtoMember(3)] CCHistoryRankStatus status_;

        public int Result { get { return result_ ?? 0; } }
        public CCBestHistoryRankStatus BestStatus { get { return bestStatus_ ?? CCBestHistoryRankStatus.DefaultInstance; } }
        public CCHistoryRankStatus Status { get { return status_ ?? CCHistoryRankStatus.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCGetHistoryRankStatusResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetBestStatus(CCBestHistoryRankStatus v) { M.bestStatus_ = v; return this; }
            public Builder SetStatus(CCHistoryRankStatus v) { M.status_ = v; return this; }
        }
    }
}
