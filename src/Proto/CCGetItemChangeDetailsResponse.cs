/*
 * Carries a result code and a repeated list of item detail entries. The list is created empty when
 * the object is built, so DetailsCount reads 0 instead of failing when no entries arrived.
 * GetDetails(i) reads the same list by position.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCGetItemChangeDetailsResponse : GeneratedMessage<CCGetItemChangeDetailsResponse, CCGetItemChangeDetailsResponse.Builder>
    {
        [ProtoMember(1)] int? result_;
        /// <summary>
        /// GetDetails needs i in 0..DetailsCount-1. The Builder's DetailsList and AddDetails both
        /// work on M.details_, so either way of adding appends to this list.
        /// </summary>
        [ProtoMember(2)] PopsicleList<CCItemDetail> details_ = new PopsicleList<CCItemDetail>();

        public int Result { get { return result_ ?? 0; } }
        public IList<CCItemDetail> DetailsList { get { return details_; } }
        public int DetailsCount { get { return details_.Count; } }
        public CCItemDetail GetDetails(int i) { return details_[i]; }

        public sealed class Builder : GeneratedBuilder<CCGetItemChangeDetailsResponse, Builder>
        {
            public Builder SetResult(int v) { M.result_ = v; return this; }
            public IPopsicleList<CCItemDetail> DetailsList { get { return M.details_; } }
            public Builder AddDetails(CCItemDetail v) { M.details_.Add(v); return this; }
        }
    }
}
