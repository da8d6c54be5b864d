using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCTnmtConfig : GeneratedMessage<CCTnmtConfig, CCTnmtConfig.Builder>
    {
        [ProtoMember(1)] int? signUpMustPlayCnt_;

        public int SignUpMustPlayCnt { get { return signUpMustPlayCnt_ ?? 0; } }

        public sealed class Builder : GeneratedBuilder<CCTnmtConfig, Builder>
        {
            public Builder SetSignUpMustPlayCnt(int v) { M.signUpMustPlayCnt_ = v; return this; }
        }
    }
}
