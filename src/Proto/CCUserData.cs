/*
 * Aggregates six nested messages, the base, asset, suit, daily special store, free bonus and
 * promotion sections, as protobuf-net fields 1 to 3 and 10 to 12. Each section has a Has property
 * that tests its field for null and a getter that falls back to the type's DefaultInstance.
 * Readers should check Has first when an absent section must be told apart from an empty one. The
 * Builder sets each section with a chained call.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCUserData : GeneratedMessage<CCUserData, CCUserData.Builder>
    {
        [ProtoMember(1)] CCBaseData baseData_;
        [ProtoMember(2)] CCAssetData assetData_;
        [ProtoMember(3)] CCSuitData suitData_;
        /// <summary>
        /// Numbers jump from 3 to 10. Wire numbers need not be contiguous, but a new member must
        /// take a number not already used here.
        /// </summary>
        [ProtoMember(10)] CCStoreDailySpecialStatus storeDailySpecial_;
        [ProtoMember(11)] CCFreeBonusStatus freeBonus_;
        [ProtoMember(12)] CCPromotionStatus promotion_;

        /// <summary>
        /// Setting null through the Builder makes this false again.
        /// </summary>
        public bool HasBaseData { get { return baseData_ != null; } }
        public CCBaseData BaseData { get { return baseData_ ?? CCBaseData.DefaultInstance; } }
        public bool HasAssetData { get { return assetData_ != null; } }
        public CCAssetData AssetData { get { return assetData_ ?? CCAssetData.DefaultInstance; } }
        public bool HasSuitData { get { return suitData_ != null; } }
        public CCSuitData SuitData { get { return suitData_ ?? CCSuitData.DefaultInstance; } }
        public bool HasStoreDailySpecial { get { return storeDailySpecial_ != null; } }
        public CCStoreDailySpecialStatus StoreDailySpecial { get { return storeDailySpecial_ ?? CCStoreDailySpecialStatus.DefaultInstance; } }
        public bool HasFreeBonus { get { return freeBonus_ != null; } }
        public CCFreeBonusStatus FreeBonus { get { return freeBonus_ ?? CCFreeBonusStatus.DefaultInstance; } }
        public bool HasPromotion { get { return promotion_ != null; } }
        public CCPromotionStatus Promotion { get { return promotion_ ?? CCPromotionStatus.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCUserData, Builder>
        {
            public Builder SetBaseData(CCBaseData v) { M.baseData_ = v; return this; }
            public Builder SetAssetData(CCAssetData v) { M.assetData_ = v; return this; }
            public Builder SetSuitData(CCSuitData v) { M.suitData_ = v; return this; }
            public Builder SetStoreDailySpecial(CCStoreDailySpecialStatus v) { M.storeDailySpecial_ = v; return this; }
            public Builder SetFreeBonus(CCFreeBonusStatus v) { M.freeBonus_ = v; return this; }
            public Builder SetPromotion(CCPromotionStatus v) { M.promotion_ = v; return this; }
        }
    }
}
