// Stand-in for NGUI's BetterList<T>: a growing list.
using System.Collections.Generic;

public class BetterList<T>
{
	List<T> mList = new List<T>();

	public void Add(T item)
	{
		mList.Add(item);
	}

	public bool Contains(T item)
	{
		return mList.Contains(item);
	}
}
