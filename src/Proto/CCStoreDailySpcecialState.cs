/*
 * Records one store entry as an int Id, a nested CCItem and an int BuyCnt, serialized by
 * protobuf-net as fields 1 to 3 and listed inside CCStoreDailySpecialStatus. Unset ints read as 0
 * and an unset item reads as CCItem.DefaultInstance.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCStoreDailySpcecialState : GeneratedMessage<CCStoreDailySpcecialState, CCStoreDailySpcecialState.Builder>
    {
        [ProtoMember(1)] int? id_;
        [ProtoMember(2)] CCItem item_;
        [ProtoMember(3)] int? buyCnt_;

        public int Id { get { return id_ ?? 0; } }
        public CCItem Item { get { return item_ ?? CCItem.DefaultInstance; } }
        public int BuyCnt { get { return buyCnt_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCStoreDailySpcecialState, Builder>
        {
            public Builder SetId(int v) { M.id_ = v; return this; }
            public Builder SetItem(CCItem v) { M.item_ = v; return this; }
            public Builder SetBuyCnt(int v) { M.buyCnt_ = v; return this; }
        }
    }
}
