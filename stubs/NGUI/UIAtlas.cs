// Stand-in for NGUI's UIAtlas: the list of sprites cut from one texture. No art ships, so a sprite
// asked for by a name the atlas does not list yet is added as a blank 1x1 entry of that name, the
// way missing art loads as a placeholder.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name = "";
		public Rect outer = new Rect(0f, 0f, 1f, 1f);
		public Rect inner = new Rect(0f, 0f, 1f, 1f);
		public float paddingLeft;
		public float paddingRight;
		public float paddingTop;
		public float paddingBottom;
	}

	List<Sprite> mSprites = new List<Sprite>();

	public Sprite GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (Sprite s in mSprites)
		{
			if (s.name == name) return s;
		}
		Sprite sp = new Sprite();
		sp.name = name;
		mSprites.Add(sp);
		return sp;
	}

	/// <summary>Names of the listed sprites that contain match (all of them for an empty match).</summary>
	public BetterList<string> GetListOfSprites(string match)
	{
		BetterList<string> list = new BetterList<string>();
		foreach (Sprite s in mSprites)
		{
			if (string.IsNullOrEmpty(match) || s.name.Contains(match)) list.Add(s.name);
		}
		return list;
	}
}
