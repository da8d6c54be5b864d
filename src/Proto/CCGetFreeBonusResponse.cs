using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetFreeBonusResponse : GeneratedMessage<CCGetFreeBonusResponse, CCGetFreeBonusResponse.Builder>
    {
        [ProtoMember(1)] PopsicleList<CCRewardItem> ritems_ = new PopsicleList<CCRewardItem>();

        public IList<CCRewardItem> RitemsList { get { return ritems_; } }
        public int RitemsCount { get { return ritems_.Count; } }
        public CCRewardItem GetRitems(int i) { return ritems_[i]; }

        public sealed class Builder : GeneratedBuilder<CCGetFreeBonusResponse, Builder>
        {
            public IPopsicleList<CCRewardItem> RitemsList { get { return M.ritems_; } }
            public Builder AddRitems(CCRewardItem v) { M.ritems_.Add(v); return this; }
        }
    }
}
