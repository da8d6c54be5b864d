/*
 * Defines a protobuf-net enum with two members valued 1 and 2, and no member for 0.
 */
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public enum CCThirdAccountType
    {
        __TypeEmail = 1,
        __TypePhone = 2
    }
}
