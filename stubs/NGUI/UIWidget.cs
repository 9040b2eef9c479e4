// Stand-in for NGUI's UIWidget: the base of everything drawn (labels, sprites, textures). Nothing is
// drawn; a widget keeps its colour, alpha, depth and pivot. Its size is its transform's localScale
// times relativeSize, laid out from the pivot.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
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
	/// Where the top-left corner lies from the pivot, in units of relativeSize: x runs 0 (left pivot)
	/// to -1 (right pivot), y runs 0 (top pivot) to 1 (bottom pivot).
	/// </summary>
	public Vector2 pivotOffset
	{
		get
		{
			Vector2 v = Vector2.zero;
			if (mPivot == Pivot.Top || mPivot == Pivot.Center || mPivot == Pivot.Bottom) v.x = -0.5f;
			else if (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) v.x = -1f;
			if (mPivot == Pivot.Left || mPivot == Pivot.Center || mPivot == Pivot.Right) v.y = 0.5f;
			else if (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) v.y = 1f;
			return v;
		}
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
