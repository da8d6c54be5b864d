/*
 * Protobuf message for one versus mode: its id, a cup value, an unlock flag and a total count. The
 * fields are nullable, so an unset one reads as 0 or false, and the Builder's setters assign them
 * and return the builder for chaining.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCVsModeState : GeneratedMessage<CCVsModeState, CCVsModeState.Builder>
    {
        [ProtoMember(1)] int? modeId_;
        [ProtoMember(2)] int? cup_;
        [ProtoMember(3)] bool? ulck_;
        [ProtoMember(4)] int? allCnt_;

        public int ModeId { get { return modeId_ ?? 0; } }
        public int Cup { get { return cup_ ?? 0; } }
        /// <summary>
        /// An unset flag reads as false.
        /// </summary>
        public bool Ulck { get { return ulck_ ?? false; } }
        public int AllCnt { get { return allCnt_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCVsModeState, Builder>
        {
            public Builder SetModeId(int v) { M.modeId_ = v; return this; }
            public Builder SetCup(int v) { M.cup_ = v; return this; }
            public Builder SetUlck(bool v) { M.ulck_ = v; return this; }
            public Builder SetAllCnt(int v) { M.allCnt_ = v; return this; }
        }
    }
}
