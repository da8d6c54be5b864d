/*
 * Describes one item by an integer type, an integer id and a 64-bit count, under tags 1 to 3. Each
 * getter returns 0 when its field is unset.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCItem : GeneratedMessage<CCItem, CCItem.Builder>
    {
        [ProtoMember(1)] int? type_;
        [ProtoMember(2)] int? id_;
        [ProtoMember(3)] long? num_;

        public int Type { get { return type_ ?? 0; } }
        public int Id { get { return id_ ?? 0; } }
        /// <summary>
        /// The count is a long while type and id are ints, so large quantities fit here even though
        /// the ids cannot exceed the int range.
        /// </summary>
        public long Num { get { return num_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCItem, Builder>
        {
            public Builder SetType(int v) { M.type_ = v; return this; }
            public Builder SetId(int v) { M.id_ = v; return this; }
            public Builder SetNum(long v) { M.num_ = v; return this; }
        }
    }
}
