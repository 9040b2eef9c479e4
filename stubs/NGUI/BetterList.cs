// Stand-in for NGUI's BetterList<T>: a list whose buffer and size are open to the caller.
using System;

public class BetterList<T>
{
	public T[] buffer = new T[0];
	public int size;

	public T this[int i]
	{
		get { return buffer[i]; }
		set { buffer[i] = value; }
	}

	public void Add(T item)
	{
		if (size == buffer.Length) Array.Resize(ref buffer, Math.Max(8, buffer.Length * 2));
		buffer[size++] = item;
	}

	public bool Remove(T item)
	{
		int i = Array.IndexOf(buffer, item, 0, size);
		if (i < 0) return false;
		Array.Copy(buffer, i + 1, buffer, i, size - i - 1);
		buffer[--size] = default(T);
		return true;
	}

	public bool Contains(T item)
	{
		return Array.IndexOf(buffer, item, 0, size) >= 0;
	}

	public void Clear()
	{
		Array.Clear(buffer, 0, size);
		size = 0;
	}
}
