// Stand-in for NGUI's UITexture: a widget showing a whole texture. Keeps its texture and material.
using UnityEngine;

public class UITexture : UIWidget
{
	Texture mTexture;
	Material mMaterial;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	public Material material
	{
		get { return mMaterial; }
		set { mMaterial = value; }
	}
}
