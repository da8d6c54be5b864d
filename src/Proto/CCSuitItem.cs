/*
 * Describes one suit by its int Id and Sex plus a repeated list of CCSuitPartItem parts, as
 * protobuf-net fields 1 to 3, and serves as the element type of CCSuitData's list. The ints read 0
 * when unset and the parts list starts empty. The Builder sets the ints and appends parts.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCSuitItem : GeneratedMessage<CCSuitItem, CCSuitItem.Builder>
    {
        [ProtoMember(1)] int? id_;
        [ProtoMember(2)] int? sex_;
        [ProtoMember(3)] PopsicleList<CCSuitPartItem> parts_ = new PopsicleList<CCSuitPartItem>();

        public int Id { get { return id_ ?? 0; } }
        public int Sex { get { return sex_ ?? 0; } }
        public IList<CCSuitPartItem> PartsList { get { return parts_; } }
        public int PartsCount { get { return parts_.Count; } }
        /// <summary>
        /// Nothing checks the index here, so i must be in 0 to PartsCount - 1.
        /// </summary>
        public CCSuitPartItem GetParts(int i) { return parts_[i]; }

        public sealed class Builder : GeneratedBuilder<CCSuitItem, Builder>
        {
            public Builder SetId(int v) { M.id_ = v; return this; }
            public Builder SetSex(int v) { M.sex_ = v; return this; }
            public IPopsicleList<CCSuitPartItem> PartsList { get { return M.parts_; } }
            public Builder AddParts(CCSuitPartItem v) { M.parts_.Add(v); return this; }
        }
    }
}
