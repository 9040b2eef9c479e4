// Stand-in for NGUI's TweenAlpha: tweens the alpha of the widget on the object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float mAlpha = 1f;

	/// <summary>The widget's alpha, or the tween's own value when there is no widget.</summary>
	float alpha
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			return w != null ? w.alpha : mAlpha;
		}
		set
		{
			mAlpha = value;
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) w.alpha = value;
		}
	}

	protected override void OnUpdate(float factor)
	{
		alpha = from * (1f - factor) + to * factor;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
		comp.from = comp.alpha;
		comp.to = alpha;
		if (duration <= 0f) comp.EndNow();
		return comp;
	}
}
