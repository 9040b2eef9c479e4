// Stand-in for NGUI's UIWidget: the base of everything drawn (labels, sprites, textures). Nothing is
// drawn; a widget keeps its colour, alpha, depth and pivot. Its size is its transform's localScale
// times relativeSize, laid out from the pivot.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		Left,
		Center,
	}

	Color mColor = Color.white;
	Pivot mPivot = Pivot.Center;
	int mDepth;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public Transform cachedTransform
	{
		get { return transform; }
	}

	/// <summary>
	/// Where the top-left corner lies from the pivot, in units of relativeSize: half a size up from
	/// either pivot, and half a size left of the centre one.
	/// </summary>
	public Vector2 pivotOffset
	{
		get { return new Vector2(mPivot == Pivot.Center ? -0.5f : 0f, 0.5f); }
	}

	/// <summary>Size in local units before the transform's scale: 1x1 for images.</summary>
	public virtual Vector2 relativeSize
	{
		get { return Vector2.one; }
	}

	/// <summary>The four corners in the widget's own units (before its transform), from the pivot.</summary>
	internal Vector3[] localCorners
	{
		get
		{
			Vector2 size = relativeSize;
			Vector2 offset = pivotOffset;
			float left = offset.x * size.x;
			float top = offset.y * size.y;
			return new Vector3[]
			{
				new Vector3(left, top, 0f),
				new Vector3(left + size.x, top, 0f),
				new Vector3(left, top - size.y, 0f),
				new Vector3(left + size.x, top - size.y, 0f),
			};
		}
	}
}
