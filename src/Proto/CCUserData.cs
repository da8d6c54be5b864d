using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCUserData : GeneratedMessage<CCUserData, CCUserData.Builder>
    {
        [ProtoMember(1)] CCBaseData baseData_;
        [ProtoMember(2)] CCAssetData assetData_;

        public bool HasBaseData { get { return baseData_ != null; } }
        public CCBaseData BaseData { get { return baseData_ ?? CCBaseData.DefaultInstance; } }
        public bool HasAssetData { get { return assetData_ != null; } }
        public CCAssetData AssetData { get { return assetData_ ?? CCAssetData.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCUserData, Builder>
        {
            public Builder SetBaseData(CCBaseData v) { M.baseData_ = v; return this; }
            public Builder SetAssetData(CCAssetData v) { M.assetData_ = v; return this; }
        }
    }
}
