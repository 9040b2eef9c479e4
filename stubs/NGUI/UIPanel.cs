// Stand-in for NGUI's UIPanel: the clipping window its widgets are drawn through. clipRange holds the
// window's centre (x, y) and size (z, w) in the panel's local space; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	Vector4 mClipRange = Vector4.zero;
	Vector2 mClipSoftness = new Vector2(40f, 40f);

	public Vector4 clipRange
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public Vector2 clipSoftness
	{
		get { return mClipSoftness; }
		set { mClipSoftness = value; }
	}

	public Transform cachedTransform
	{
		get { return transform; }
	}

	/// <summary>Rebuilds the draw calls; with nothing drawn there is nothing to rebuild.</summary>
	public void Refresh()
	{
	}
}
