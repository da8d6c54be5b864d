// Stand-in for protobuf-csharp-port's ByteString (immutable bytes; a protobuf "bytes" field through protobuf-net).
using System.Text;
using ProtoBuf;
using ProtoBuf.Serializers;

namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Unlike protobuf-csharp-port's ByteString, which compares contents in Equals and ==, this
    /// stub keeps reference equality, so two ByteStrings holding the same bytes are not equal.
    /// </summary>
    [ProtoContract(Serializer = typeof(ByteStringSerializer), IsScalar = true, SkipConstructor = true)]
    public sealed class ByteString
    {
        public static readonly ByteString Empty = new ByteString(new byte[0]);

        readonly byte[] bytes;

        ByteString(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public int Length { get { return bytes.Length; } }
        public bool IsEmpty { get { return bytes.Length == 0; } }

        public static ByteString CopyFrom(byte[] data)
        {
            return new ByteString((byte[])data.Clone());
        }

        public static ByteString CopyFromUtf8(string text)
        {
            return new ByteString(Encoding.UTF8.GetBytes(text));
        }

        public byte[] ToByteArray()
        {
            return (byte[])bytes.Clone();
        }

        public string ToStringUtf8()
        {
            return Encoding.UTF8.GetString(bytes);
        }

        sealed class ByteStringSerializer : ISerializer<ByteString>
        {
            public SerializerFeatures Features { get { return SerializerFeatures.WireTypeString | SerializerFeatures.CategoryScalar; } }

            public ByteString Read(ref ProtoReader.State state, ByteString value)
            {
                return new ByteString(state.AppendBytes((byte[])null));
            }

            public void Write(ref ProtoWriter.State state, ByteString value)
            {
                state.WriteBytes(value.bytes);
            }
        }
    }
}
