/*
 * Holds three optional strings, SocialId, MailAddr and PhoneNo, as protobuf-net fields 1 to 3, and
 * is nested in CCUserAccount. Each getter turns an unset or null field into the empty string, so
 * an empty result does not show whether the value was ever sent.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCThirdAccount : GeneratedMessage<CCThirdAccount, CCThirdAccount.Builder>
    {
        [ProtoMember(1)] string socialId_;
        [ProtoMember(2)] string mailAddr_;
        [ProtoMember(3)] string phoneNo_;

        public string SocialId { get { return socialId_ ?? ""; } }
        public string MailAddr { get { return mailAddr_ ?? ""; } }
        public string PhoneNo { get { return phoneNo_ ?? ""; } }

        public sealed class Builder : GeneratedBuilder<CCThirdAccount, Builder>
        {
            public Builder SetSocialId(string v) { M.socialId_ = v; return this; }
            public Builder SetMailAddr(string v) { M.mailAddr_ = v; return this; }
            public Builder SetPhoneNo(string v) { M.phoneNo_ = v; return this; }
        }
    }
}
