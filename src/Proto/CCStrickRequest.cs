/*
 * Bundles a string Id, a 64-bit Time, a nested CCStrickData and a bool IsRobot as protobuf-net
 * fields 1 to 4. When a field is unset, its getter returns the empty string, 0,
 * CCStrickData.DefaultInstance or false, and the Builder sets each field with a chained call.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCStrickRequest : GeneratedMessage<CCStrickRequest, CCStrickRequest.Builder>
    {
        [ProtoMember(1)] string id_;
        [ProtoMember(2)] long? time_;
        [ProtoMember(3)] CCStrickData strickData_;
        [ProtoMember(4)] bool? isRobot_;

        public string Id { get { return id_ ?? ""; } }
        public long Time { get { return time_ ?? 0; } }
        public CCStrickData StrickData { get { return strickData_ ?? CCStrickData.DefaultInstance; } }
        /// <summary>
        /// An unset flag and an explicit false read the same here.
        /// </summary>
        public bool IsRobot { get { return isRobot_ ?? false; } }

        public sealed class Builder : GeneratedBuilder<CCStrickRequest, Builder>
        {
            public Builder SetId(string v) { M.id_ = v; return this; }
            public Builder SetTime(long v) { M.time_ = v; return this; }
            public Builder SetStrickData(CCStrickData v) { M.strickData_ = v; return this; }
            public Builder SetIsRobot(bool v) { M.isRobot_ = v; return this; }
        }
    }
}
