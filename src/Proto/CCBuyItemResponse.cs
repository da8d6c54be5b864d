using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCBuyItemResponse : GeneratedMessage<CCBuyItemResponse, CCBuyItemResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] PopsicleList<CCRewardItem> ritems_ = new PopsicleList<CCRewardItem>();

        public int Result { get { return result_ ?? 0; } }
        public IList<CCRewardItem> RitemsList { get { return ritems_; } }
        public int RitemsCount { get { return ritems_.Count; } }
        public CCRewardItem GetRitems(int i) { return ritems_[i]; }

        public sealed class Builder : GeneratedBuilder<CCBuyItemResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public IPopsicleList<CCRewardItem> RitemsList { get { return M.ritems_; } }
            public Builder AddRitems(CCRewardItem v) { M.ritems_.Add(v); return this; }
        }
    }
}
