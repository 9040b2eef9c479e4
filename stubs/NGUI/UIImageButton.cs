// Stand-in for NGUI's UIImageButton: a button drawn by swapping its target sprite's image. Keeps the
// normal/hover/pressed images and whether it is enabled (which also turns its collider on or off, as
// a disabled button takes no clicks).
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;

	UISprite mTarget;
	bool mEnabled = true;

	/// <summary>The sprite drawn: the first under the button (one is added if it has none).</summary>
	public UISprite target
	{
		get
		{
			if (mTarget == null) mTarget = GetComponentInChildren<UISprite>();
			if (mTarget == null) mTarget = gameObject.AddComponent<UISprite>();
			return mTarget;
		}
	}

	public bool isEnabled
	{
		get { return mEnabled; }
		set
		{
			mEnabled = value;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
		}
	}
}
