/*
 * Sends a repeated list of string ids as protobuf-net field 1. The list starts empty, is read
 * through CombIdsList, and is filled only through the Builder's AddCombIds, which appends each
 * call's value and does not remove duplicates.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCUnFavoriteReplayRequest : GeneratedMessage<CCUnFavoriteReplayRequest, CCUnFavoriteReplayRequest.Builder>
    {
        [ProtoMember(1)] PopsicleList<string> combIds_ = new PopsicleList<string>();

        public IList<string> CombIdsList { get { return combIds_; } }

        public sealed class Builder : GeneratedBuilder<CCUnFavoriteReplayRequest, Builder>
        {
            public Builder AddCombIds(string v) { M.combIds_.Add(v); return this; }
        }
    }
}
