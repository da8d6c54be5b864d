/*
 * Bundles one mail item with a CCSimpleUserData record. Each getter returns its type's default
 * instance when the field was not set.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCExMailItem : GeneratedMessage<CCExMailItem, CCExMailItem.Builder>
    {
        [ProtoMember(1)] CCMailItem item_;
        [ProtoMember(2)] CCSimpleUserData sUserData_;

        public CCMailItem Item { get { return item_ ?? CCMailItem.DefaultInstance; } }
        public CCSimpleUserData SUserData { get { return sUserData_ ?? CCSimpleUserData.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCExMailItem, Builder>
        {
            public Builder SetItem(CCMailItem v) { M.item_ = v; return this; }
            public Builder SetSUserData(CCSimpleUserData v) { M.sUserData_ = v; return this; }
        }
    }
}
