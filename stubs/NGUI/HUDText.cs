// Stand-in for NGUI's HUDText: floating text that rises and fades. Each Add is kept as an entry until
// it has stayed for its time and one more second to fade.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
	class Entry
	{
		public string text;
		public Color color;
		public float stay;
		public float time;
	}

	public UIFont font;

	[System.NonSerialized]
	List<Entry> mList = new List<Entry>();

	public void Add(object obj, Color c, float stayDuration)
	{
		Entry e = new Entry();
		e.text = obj == null ? "" : obj.ToString();
		e.color = c;
		e.stay = stayDuration;
		mList.Add(e);
	}

	void Update()
	{
		for (int i = mList.Count - 1; i >= 0; --i)
		{
			Entry e = mList[i];
			e.time += Time.deltaTime;
			if (e.time > e.stay + 1f) mList.RemoveAt(i);
		}
	}
}
