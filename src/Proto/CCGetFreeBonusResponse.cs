/*
 * Reports a free-bonus claim: reward items at tag 1, a result code at tag 2 and updated user data
 * at tag 3. Compared with CCBuyItemResponse, the reward list comes first in tag order, but the
 * getters and builder calls follow the same pattern.
 */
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
        [ProtoMember(2)] int? result_;
        [ProtoMember(3)] CCUserData userData_;

        public IList<CCRewardItem> RitemsList { get { return ritems_; } }
        public int RitemsCount { get { return ritems_.Count; } }
        /// <summary>
        /// i must lie in 0..RitemsCount-1, and the list stays empty until AddRitems is called.
        /// </summary>
        public CCRewardItem GetRitems(int i) { return ritems_[i]; }
        public int Result { get { return result_ ?? 0; } }
        public CCUserData UserData { get { return userData_ ?? CCUserData.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCGetFreeBonusResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetUserData(CCUserData v) { M.userData_ = v; return this; }
            public IPopsicleList<CCRewardItem> RitemsList { get { return M.ritems_; } }
            public Builder AddRitems(CCRewardItem v) { M.ritems_.Add(v); return this; }
        }
    }
}
