/*
 * Response bundling an integer result, three nested messages, a server time and two heartbeat
 * settings under field numbers 1 to 7. Every getter substitutes 0, 0f or the nested type's
 * DefaultInstance for an unset field, so a reader can dereference UserData, Config and
 * SettingStatus without a null check.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCLoginResponse : GeneratedMessage<CCLoginResponse, CCLoginResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        [ProtoMember(2)] CCUserData userData_;
        [ProtoMember(3)] CCConfig config_;
        [ProtoMember(4)] CCSettingStatus settingStatus_;
        /// <summary>
        /// ServerTime is 64-bit and reads 0 when the sender left it out, so a 0 here may mean no
        /// time was sent at all.
        /// </summary>
        [ProtoMember(5)] long? serverTime_;
        [ProtoMember(6)] int? heartbeatMaxMissTimes_;
        /// <summary>
        /// HeartbeatInterval is a float and can carry fractional values such as 0.5; an unset
        /// interval reads as 0, as does an unset HeartbeatMaxMissTimes.
        /// </summary>
        [ProtoMember(7)] float? heartbeatInterval_;

        public int Result { get { return result_ ?? 0; } }
        public CCUserData UserData { get { return userData_ ?? CCUserData.DefaultInstance; } }
        public CCConfig Config { get { return config_ ?? CCConfig.DefaultInstance; } }
        public CCSettingStatus SettingStatus { get { return settingStatus_ ?? CCSettingStatus.DefaultInstance; } }
        public long ServerTime { get { return serverTime_ ?? 0; } }
        public int HeartbeatMaxMissTimes { get { return heartbeatMaxMissTimes_ ?? 0; } }
        public float HeartbeatInterval { get { return heartbeatInterval_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCLoginResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public Builder SetUserData(CCUserData v) { M.userData_ = v; return this; }
            public Builder SetConfig(CCConfig v) { M.config_ = v; return this; }
            public Builder SetSettingStatus(CCSettingStatus v) { M.settingStatus_ = v; return this; }
            public Builder SetServerTime(long v) { M.serverTime_ = v; return this; }
            public Builder SetHeartbeatMaxMissTimes(int v) { M.heartbeatMaxMissTimes_ = v; return this; }
            public Builder SetHeartbeatInterval(float v) { M.heartbeatInterval_ = v; return this; }
        }
    }
}
