/*
 * Holds two strings, Id and Name, and two ints, Cup and LeagueLv, as protobuf-net fields 1 to 4.
 * Unset strings read as the empty string and unset ints as 0. The Builder sets each field and
 * returns itself.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCSimpleUserData : GeneratedMessage<CCSimpleUserData, CCSimpleUserData.Builder>
    {
        [ProtoMember(1)] string id_;
        [ProtoMember(2)] string name_;
        [ProtoMember(3)] int? cup_;
        [ProtoMember(4)] int? leagueLv_;

        public string Id { get { return id_ ?? ""; } }
        public string Name { get { return name_ ?? ""; } }
        public int Cup { get { return cup_ ?? 0; } }
        public int LeagueLv { get { return leagueLv_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCSimpleUserData, Builder>
        {
            /// <summary>
            /// Passing null leaves id_ null, so Id reads back as the empty string.
            /// </summary>
            public Builder SetId(string v) { M.id_ = v; return this; }
            public Builder SetName(string v) { M.name_ = v; return this; }
            public Builder SetCup(int v) { M.cup_ = v; return this; }
            public Builder SetLeagueLv(int v) { M.leagueLv_ = v; return this; }
        }
    }
}
