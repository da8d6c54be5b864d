// Stand-in for protobuf-csharp-port's GeneratedBuilder: holds the message being built, copied on write after Build.
namespace Google.ProtocolBuffers
{
    public abstract class GeneratedBuilder<TMessage, TBuilder>
        where TMessage : GeneratedMessage<TMessage, TBuilder>, new()
        where TBuilder : GeneratedBuilder<TMessage, TBuilder>, new()
    {
        TMessage result = new TMessage();
        bool shared;

        // The message to write into; the builder's own copy.
        protected TMessage M
        {
            get
            {
                if (shared)
                {
                    result = result.Copy();
                    shared = false;
                }
                return result;
            }
        }

        internal void Wrap(TMessage m)
        {
            result = m;
            shared = true;
        }

        public TMessage Build()
        {
            ((IFreezable)result).MakeReadOnly();
            shared = true;
            return result;
        }

        public TBuilder Clear()
        {
            result = new TMessage();
            shared = false;
            return (TBuilder)this;
        }
    }
}
