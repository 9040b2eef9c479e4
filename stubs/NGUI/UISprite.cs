// Stand-in for NGUI's UISprite: an image cut from an atlas. Keeps its atlas, sprite name and fill.
using UnityEngine;

public class UISprite : UIWidget
{
	UIAtlas mAtlas;
	string mSpriteName = "";
	float mFillAmount = 1f;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}

	/// <summary>The atlas entry of spriteName, or null without an atlas.</summary>
	public UIAtlas.Sprite GetAtlasSprite()
	{
		return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
	}

	/// <summary>Scales the sprite to its size in the atlas, one unit per pixel.</summary>
	public void MakePixelPerfect()
	{
		UIAtlas.Sprite sp = GetAtlasSprite();
		if (sp == null) return;
		Vector3 scale = cachedTransform.localScale;
		scale.x = sp.outer.width;
		scale.y = sp.outer.height;
		cachedTransform.localScale = scale;
	}
}
