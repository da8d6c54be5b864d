// Stand-in for protobuf-csharp-port's GeneratedMessage (encoding done by protobuf-net).
// Declaring a message (Has = backing field not null; repeated fields are PopsicleLists, frozen by Build/ParseFrom):
//   [ProtoContract] public sealed class CCFoo : GeneratedMessage<CCFoo, CCFoo.Builder> {
//     [ProtoMember(1)] int? id_;  [ProtoMember(2)] string name_;  [ProtoMember(4)] CCBar bar_;  [ProtoMember(5)] CCKind? kind_;
//     [ProtoMember(3)] PopsicleList<long> ids_ = new PopsicleList<long>();
//     public bool HasId { get { return id_.HasValue; } }  public int Id { get { return id_ ?? 0; } }  public string Name { get { return name_ ?? ""; } }
//     public CCBar Bar { get { return bar_ ?? CCBar.DefaultInstance; } }  public CCKind Kind { get { return kind_ ?? CCKind.__None; } }
//     public IList<long> IdsList { get { return ids_; } }  public int IdsCount { get { return ids_.Count; } }  public long GetIds(int i) { return ids_[i]; }
//     public sealed class Builder : GeneratedBuilder<CCFoo, Builder> {
//       public Builder SetId(int v) { M.id_ = v; return this; }  public Builder ClearId() { M.id_ = null; return this; }  (same for name_, bar_, kind_)
//       public IPopsicleList<long> IdsList { get { return M.ids_; } }  public Builder AddIds(long v) { M.ids_.Add(v); return this; }  (AddRangeIds: M.ids_.Add(IEnumerable)) } }
using System.IO;
using System.Reflection;
using ProtoBuf;

namespace Google.ProtocolBuffers
{
    public interface IMessage
    {
        byte[] ToByteArray();
    }

    internal interface IFreezable
    {
        void MakeReadOnly();
    }

    public abstract class GeneratedMessage<TMessage, TBuilder> : IMessage, IFreezable
        where TMessage : GeneratedMessage<TMessage, TBuilder>, new()
        where TBuilder : GeneratedBuilder<TMessage, TBuilder>, new()
    {
        static readonly FieldInfo[] fields = typeof(TMessage).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        static readonly TMessage defaultInstance = Frozen(new TMessage());

        bool frozen;

        public static TMessage DefaultInstance { get { return defaultInstance; } }

        public static TBuilder CreateBuilder()
        {
            return new TBuilder();
        }

        public static TMessage ParseFrom(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data ?? new byte[0]))
            {
                return Frozen(Serializer.Deserialize<TMessage>(ms));
            }
        }

        public TBuilder ToBuilder()
        {
            TBuilder b = new TBuilder();
            b.Wrap((TMessage)this);
            return b;
        }

        public byte[] ToByteArray()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Serializer.Serialize(ms, (TMessage)this);
                return ms.ToArray();
            }
        }

        static TMessage Frozen(TMessage m)
        {
            ((IFreezable)m).MakeReadOnly();
            return m;
        }

        // Freezes the repeated fields and nested messages, as a built message is immutable.
        void IFreezable.MakeReadOnly()
        {
            if (frozen)
            {
                return;
            }
            frozen = true;
            foreach (FieldInfo f in fields)
            {
                IFreezable v = f.GetValue(this) as IFreezable;
                if (v != null)
                {
                    v.MakeReadOnly();
                }
            }
        }

        // A writable copy: nested messages are shared (they are immutable), repeated fields copied.
        internal TMessage Copy()
        {
            TMessage c = (TMessage)MemberwiseClone();
            c.frozen = false;
            foreach (FieldInfo f in fields)
            {
                IListCopy l = f.GetValue(this) as IListCopy;
                if (l != null)
                {
                    f.SetValue(c, l.CopyList());
                }
            }
            return c;
        }
    }
}
