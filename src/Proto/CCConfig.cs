/*
 * Holds tuning values sent as one message: a TCP thread sleep time, three feature flags, a
 * leaderboard promote rank scale and a nested tournament config. Unset flags read as false, the
 * sleep time as 0, the scale as 0f and the tournament config as its default instance. A partly
 * filled config therefore still gives a defined value for every getter.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCConfig : GeneratedMessage<CCConfig, CCConfig.Builder>
    {
        [ProtoMember(1)] int? tcpThreadSleepTime_;
        [ProtoMember(2)] bool? enableResendOpData_;
        [ProtoMember(3)] bool? enableCompressOpData_;
        [ProtoMember(4)] bool? enableSlowMotion_;
        [ProtoMember(5)] float? ldbdPromoteRankScale_;
        [ProtoMember(6)] CCTnmtConfig tnmtConfig_;

        /// <summary>
        /// Because unset reads as 0, consumers see an absent sleep time and an explicit 0 the same
        /// way.
        /// </summary>
        public int TcpThreadSleepTime { get { return tcpThreadSleepTime_ ?? 0; } }
        public bool EnableResendOpData { get { return enableResendOpData_ ?? false; } }
        public bool EnableCompressOpData { get { return enableCompressOpData_ ?? false; } }
        public bool EnableSlowMotion { get { return enableSlowMotion_ ?? false; } }
        public float LdbdPromoteRankScale { get { return ldbdPromoteRankScale_ ?? 0f; } }
        public CCTnmtConfig TnmtConfig { get { return tnmtConfig_ ?? CCTnmtConfig.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCConfig, Builder>
        {
            public Builder SetTcpThreadSleepTime(int v) { M.tcpThreadSleepTime_ = v; return this; }
            public Builder SetEnableResendOpData(bool v) { M.enableResendOpData_ = v; return this; }
            public Builder SetEnableCompressOpData(bool v) { M.enableCompressOpData_ = v; return this; }
            public Builder SetEnableSlowMotion(bool v) { M.enableSlowMotion_ = v; return this; }
            public Builder SetLdbdPromoteRankScale(float v) { M.ldbdPromoteRankScale_ = v; return this; }
            public Builder SetTnmtConfig(CCTnmtConfig v) { M.tnmtConfig_ = v; return this; }
        }
    }
}
