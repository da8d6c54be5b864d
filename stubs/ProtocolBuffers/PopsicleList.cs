// Stand-in for protobuf-csharp-port's PopsicleList: a list for repeated fields that freezes when its message is built.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Google.ProtocolBuffers.Collections
{
    public interface IPopsicleList<T> : IList<T>
    {
        void Add(IEnumerable<T> collection);
    }

    public sealed class PopsicleList<T> : IPopsicleList<T>, IFreezable, IListCopy
    {
        readonly List<T> items = new List<T>();
        bool readOnly;

        public void MakeReadOnly()
        {
            if (readOnly)
            {
                return;
            }
            readOnly = true;
            foreach (T item in items)
            {
                IFreezable f = item as IFreezable;
                if (f != null)
                {
                    f.MakeReadOnly();
                }
            }
        }

        object IListCopy.CopyList()
        {
            PopsicleList<T> c = new PopsicleList<T>();
            c.items.AddRange(items);
            return c;
        }

        void Check()
        {
            if (readOnly)
            {
                throw new NotSupportedException("List is read-only");
            }
        }

        /// <summary>
        /// Unlike protobuf-csharp-port's PopsicleList, which throws ArgumentNullException for a
        /// null element of a reference type here and in the single-item Add, this stub stores
        /// nulls.
        /// </summary>
        public void Add(IEnumerable<T> collection)
        {
            Check();
            items.AddRange(collection);
        }

        public T this[int index]
        {
            get { return items[index]; }
            set { Check(); items[index] = value; }
        }

        public int Count { get { return items.Count; } }
        public bool IsReadOnly { get { return readOnly; } }
        public int IndexOf(T item) { return items.IndexOf(item); }
        public bool Contains(T item) { return items.Contains(item); }
        public void CopyTo(T[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }
        public void Insert(int index, T item) { Check(); items.Insert(index, item); }
        public void RemoveAt(int index) { Check(); items.RemoveAt(index); }
        public void Add(T item) { Check(); items.Add(item); }
        public void Clear() { Check(); items.Clear(); }
        public bool Remove(T item) { Check(); return items.Remove(item); }
        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }
}

namespace Google.ProtocolBuffers
{
    internal interface IListCopy
    {
        object CopyList();
    }
}
