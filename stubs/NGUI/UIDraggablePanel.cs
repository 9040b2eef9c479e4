// Stand-in for NGUI's UIDraggablePanel: a clipped panel whose content scrolls. Scrolling moves the
// panel's transform and shifts its clipRange back by the same amount, so the window stays put while
// the content moves; the content's bounds are those of the active widgets under the panel.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIDraggablePanel : MonoBehaviour
{
	public enum DragEffect
	{
		None,
		MomentumAndSpring,
	}

	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public Vector3 scale = Vector3.one;
	public UIScrollBar horizontalScrollBar;
	public UIScrollBar verticalScrollBar;

	UIPanel mPanel;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	public Transform cachedTransform
	{
		get { return transform; }
	}

	/// <summary>True when the content is taller than the window.</summary>
	public bool shouldMoveVertically
	{
		get
		{
			if (scale.y == 0f) return false;
			Vector2 clipMin, clipMax;
			Vector3 min, max;
			if (!GetClip(out clipMin, out clipMax) || !NGUITools.WidgetBounds(cachedTransform, out min, out max)) return false;
			return max.y - min.y > clipMax.y - clipMin.y;
		}
	}

	public void MoveRelative(Vector3 relative)
	{
		MoveRelative(relative, true);
	}

	/// <summary>Moves the content by relative (panel-local units); the window stays where it is.</summary>
	public void MoveRelative(Vector3 relative, bool updateBounds)
	{
		cachedTransform.localPosition += relative;
		Vector4 cr = panel.clipRange;
		cr.x -= relative.x;
		cr.y -= relative.y;
		panel.clipRange = cr;
		UpdateScrollbars();
	}

	/// <summary>Scrolls back to the start: the content's top-left corner to the window's.</summary>
	public void ResetPosition()
	{
		DisableSpring();
		Vector2 clipMin, clipMax;
		Vector3 min, max;
		if (!GetClip(out clipMin, out clipMax) || !NGUITools.WidgetBounds(cachedTransform, out min, out max)) return;
		Vector3 offset = Vector3.zero;
		if (scale.x != 0f) offset.x = clipMin.x - min.x;
		if (scale.y != 0f) offset.y = clipMax.y - max.y;
		MoveRelative(offset, true);
	}

	/// <summary>
	/// Brings content that has left the window back in (content smaller than the window goes to its
	/// top-left), at once or by a spring. False when it was already inside.
	/// </summary>
	public bool RestrictWithinBounds(bool instant)
	{
		Vector2 clipMin, clipMax;
		Vector3 min, max;
		if (!GetClip(out clipMin, out clipMax) || !NGUITools.WidgetBounds(cachedTransform, out min, out max)) return false;
		Vector3 offset = Vector3.zero;
		if (scale.x != 0f) offset.x = Constrain(min.x, max.x, clipMin.x, clipMax.x, false);
		if (scale.y != 0f) offset.y = Constrain(min.y, max.y, clipMin.y, clipMax.y, true);
		if (offset.sqrMagnitude < 0.000001f) return false;
		if (instant || dragEffect != DragEffect.MomentumAndSpring)
		{
			MoveRelative(offset, false);
		}
		else
		{
			SpringPanel.Begin(gameObject, cachedTransform.localPosition + offset, 13f);
		}
		return true;
	}

	public void DisableSpring()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	/// <summary>Sets the scroll bars from where the content stands in the window.</summary>
	void UpdateScrollbars()
	{
		Vector2 clipMin, clipMax;
		Vector3 min, max;
		if (!GetClip(out clipMin, out clipMax) || !NGUITools.WidgetBounds(cachedTransform, out min, out max)) return;
		if (horizontalScrollBar != null)
		{
			float extra = (max.x - min.x) - (clipMax.x - clipMin.x);
			horizontalScrollBar.scrollValue = extra > 0f ? (clipMin.x - min.x) / extra : 0f;
		}
		if (verticalScrollBar != null)
		{
			float extra = (max.y - min.y) - (clipMax.y - clipMin.y);
			verticalScrollBar.scrollValue = extra > 0f ? (max.y - clipMax.y) / extra : 0f;
		}
	}

	static float Constrain(float min, float max, float clipMin, float clipMax, bool fromTop)
	{
		if (max - min <= clipMax - clipMin) return fromTop ? clipMax - max : clipMin - min;
		if (min > clipMin) return clipMin - min;
		if (max < clipMax) return clipMax - max;
		return 0f;
	}

	/// <summary>The window less its soft edges, in panel-local units; false when it does not clip.</summary>
	bool GetClip(out Vector2 min, out Vector2 max)
	{
		Vector4 cr = panel != null ? panel.clipRange : Vector4.zero;
		Vector2 soft = panel != null ? panel.clipSoftness : Vector2.zero;
		float hw = Mathf.Max(0f, cr.z * 0.5f - soft.x);
		float hh = Mathf.Max(0f, cr.w * 0.5f - soft.y);
		min = new Vector2(cr.x - hw, cr.y - hh);
		max = new Vector2(cr.x + hw, cr.y + hh);
		return cr.z > 0f && cr.w > 0f;
	}
}
