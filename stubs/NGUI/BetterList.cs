// Stand-in for NGUI's BetterList<T>: a growable array with a public buffer and size.
using System;

public class BetterList<T>
{
	public delegate int CompareFunc(T left, T right);

	public T[] buffer;
	public int size;

	public T this[int i] { get { return buffer[i]; } set { buffer[i] = value; } }

	public void Add(T item)
	{
		if (buffer == null) buffer = new T[32];
		else if (size == buffer.Length) Array.Resize(ref buffer, size * 2);
		buffer[size++] = item;
	}

	public void Clear() { size = 0; }

	public bool Contains(T item)
	{
		return IndexOf(item) >= 0;
	}

	public int IndexOf(T item)
	{
		return buffer == null ? -1 : Array.IndexOf(buffer, item, 0, size);
	}

	public T Pop()
	{
		if (size == 0) return default(T);
		T item = buffer[--size];
		buffer[size] = default(T);
		return item;
	}

	// Stable insertion sort: equal items keep their order.
	public void Sort(CompareFunc comparer)
	{
		for (int i = 1; i < size; i++)
		{
			T x = buffer[i];
			int j = i - 1;
			for (; j >= 0 && comparer(buffer[j], x) > 0; j--) buffer[j + 1] = buffer[j];
			buffer[j + 1] = x;
		}
	}
}
