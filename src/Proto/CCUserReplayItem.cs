/*
 * Holds three strings, UserId, CombId and Name, a 64-bit Time and a bool Faved, as protobuf-net
 * fields 1 to 5. Unset strings read as the empty string, Time reads as 0 and Faved reads as false.
 * The Builder sets each field with a chained call.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCUserReplayItem : GeneratedMessage<CCUserReplayItem, CCUserReplayItem.Builder>
    {
        [ProtoMember(1)] string userId_;
        [ProtoMember(2)] string combId_;
        [ProtoMember(3)] string name_;
        [ProtoMember(4)] long? time_;
        [ProtoMember(5)] bool? faved_;

        public string UserId { get { return userId_ ?? ""; } }
        public string CombId { get { return combId_ ?? ""; } }
        public string Name { get { return name_ ?? ""; } }
        public long Time { get { return time_ ?? 0; } }
        /// <summary>
        /// Faved reads false both when unset and when explicitly set false, so the two cases look
        /// the same to readers.
        /// </summary>
        public bool Faved { get { return faved_ ?? false; } }

        public sealed class Builder : GeneratedBuilder<CCUserReplayItem, Builder>
        {
            public Builder SetUserId(string v) { M.userId_ = v; return this; }
            public Builder SetCombId(string v) { M.combId_ = v; return this; }
            public Builder SetName(string v) { M.name_ = v; return this; }
            public Builder SetTime(long v) { M.time_ = v; return this; }
            public Builder SetFaved(bool v) { M.faved_ = v; return this; }
        }
    }
}
