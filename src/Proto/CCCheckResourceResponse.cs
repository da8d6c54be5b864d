/*
 * Answers a resource check with a result code, an upgrade type, an optional reward item and a URL
 * string. The numeric fields read as 0 and the URL as "" when unset, and Reward falls back to the
 * reward default instance instead of null.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCCheckResourceResponse : GeneratedMessage<CCCheckResourceResponse, CCCheckResourceResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] int? upgradeType_;
        [ProtoMember(3)] CCRewardItem reward_;
        [ProtoMember(4)] string rsUrl_;

        public int Result { get { return result_ ?? 0; } }
        public int UpgradeType { get { return upgradeType_ ?? 0; } }
        public CCRewardItem Reward { get { return reward_ ?? CCRewardItem.DefaultInstance; } }
        public string RsUrl { get { return rsUrl_ ?? ""; } }

        public sealed class Builder : GeneratedBuilder<CCCheckResourceResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetUpgradeType(int v) { M.upgradeType_ = v; return this; }
            public Builder SetReward(CCRewardItem v) { M.reward_ = v; return this; }
            public Builder SetRsUrl(string v) { M.rsUrl_ = v; return this; }
        }
    }
}
