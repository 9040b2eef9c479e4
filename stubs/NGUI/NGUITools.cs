// Stand-in for NGUI's NGUITools: helpers for building UI in code.
using UnityEngine;

public static class NGUITools
{
	/// <summary>A copy of prefab under parent, at the parent's origin, on the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (go != null && parent != null) Place(go, parent);
		return go;
	}

	/// <summary>A new child of go showing spriteName from atlas, drawn above go's other widgets.</summary>
	public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
	{
		GameObject child = new GameObject("Sprite");
		Place(child, go);
		int depth = 0;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
		{
			depth = Mathf.Max(depth, w.depth + 1);
		}
		UISprite sprite = child.AddComponent<UISprite>();
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
		sprite.depth = depth;
		return sprite;
	}

	/// <summary>Gives go a box collider around its widgets, so it can take clicks.</summary>
	public static BoxCollider AddWidgetCollider(GameObject go)
	{
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null) box = go.AddComponent<BoxCollider>();
		Vector3 min, max;
		WidgetBounds(go.transform, out min, out max);
		box.center = (min + max) * 0.5f;
		box.size = new Vector3(max.x - min.x, max.y - min.y, 0f);
		return box;
	}

	/// <summary>Bounds of the active widgets under root in root's local units (zero size with none);
	/// false if there are none.</summary>
	internal static bool WidgetBounds(Transform root, out Vector3 min, out Vector3 max)
	{
		min = Vector3.zero;
		max = Vector3.zero;
		bool any = false;
		foreach (UIWidget w in root.GetComponentsInChildren<UIWidget>())
		{
			foreach (Vector3 corner in w.localCorners)
			{
				Vector3 p = root.InverseTransformPoint(w.cachedTransform.TransformPoint(corner));
				min = any ? Vector3.Min(min, p) : p;
				max = any ? Vector3.Max(max, p) : p;
				any = true;
			}
		}
		return any;
	}

	/// <summary>The first T on go or on one of its parents.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		return go != null ? go.GetComponentInParent<T>() : null;
	}

	/// <summary>Puts child under parent, at the parent's origin, on the parent's layer.</summary>
	static void Place(GameObject child, GameObject parent)
	{
		Transform t = child.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		child.layer = parent.layer;
	}
}
