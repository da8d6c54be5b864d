/*
 * Pairs two CCItem values, Item and RepItem, as fields 1 and 2. Either getter returns
 * CCItem.DefaultInstance when its field is unset, so a reward with only Item set still answers
 * RepItem with a non-null object.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCRewardItem : GeneratedMessage<CCRewardItem, CCRewardItem.Builder>
    {
        [ProtoMember(1)] CCItem item_;
        [ProtoMember(2)] CCItem repItem_;

        public CCItem Item { get { return item_ ?? CCItem.DefaultInstance; } }
        public CCItem RepItem { get { return repItem_ ?? CCItem.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCRewardItem, Builder>
        {
            public Builder SetItem(CCItem v) { M.item_ = v; return this; }
            public Builder SetRepItem(CCItem v) { M.repItem_ = v; return this; }
        }
    }
}
