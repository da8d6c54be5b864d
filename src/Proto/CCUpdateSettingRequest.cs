/*
 * Wraps one nested CCSettingStatus as protobuf-net field 1. When the field is unset or was set to
 * null through the Builder, SettingStatus returns CCSettingStatus.DefaultInstance instead of null.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCUpdateSettingRequest : GeneratedMessage<CCUpdateSettingRequest, CCUpdateSettingRequest.Builder>
    {
        [ProtoMember(1)] CCSettingStatus settingStatus_;

        public CCSettingStatus SettingStatus { get { return settingStatus_ ?? CCSettingStatus.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCUpdateSettingRequest, Builder>
        {
            public Builder SetSettingStatus(CCSettingStatus v) { M.settingStatus_ = v; return this; }
        }
    }
}
