/*
 * Reports a purchase outcome: a result code, a list of reward items and the updated user data.
 * Result reads as 0 when unset, and UserData falls back to the default instance, so a reply
 * missing either one still yields usable values. Rewards are added one at a time through the
 * builder.
 */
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
        [ProtoMember(3)] CCUserData userData_;

        public int Result { get { return result_ ?? 0; } }
        public IList<CCRewardItem> RitemsList { get { return ritems_; } }
        public int RitemsCount { get { return ritems_.Count; } }
        /// <summary>
        /// Indexes the reward list directly, so i must lie in 0..RitemsCount-1.
        /// </summary>
        public CCRewardItem GetRitems(int i) { return ritems_[i]; }
        public CCUserData UserData { get { return userData_ ?? CCUserData.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCBuyItemResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetUserData(CCUserData v) { M.userData_ = v; return this; }
            public IPopsicleList<CCRewardItem> RitemsList { get { return M.ritems_; } }
            public Builder AddRitems(CCRewardItem v) { M.ritems_.Add(v); return this; }
        }
    }
}
