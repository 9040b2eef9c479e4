// Stand-in for NGUI's UITweener: the base of the tweens. Once enabled it moves its factor from 0 to 1
// (or back, played in reverse) over duration seconds of Time.deltaTime, applying each step through
// OnUpdate. At the end it disables itself and calls onFinished and eventReceiver's callWhenFinished.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public delegate void OnFinished(UITweener tween);

	public float duration = 1f;
	public string callWhenFinished;
	public OnFinished onFinished;
	public GameObject eventReceiver;

	float mFactor;
	float mDirection = 1f;

	void Update()
	{
		mFactor += (duration > 0f ? Time.deltaTime / duration : 1f) * mDirection;
		bool done = mDirection > 0f ? mFactor >= 1f : mFactor <= 0f;
		mFactor = Mathf.Clamp01(mFactor);
		OnUpdate(mFactor);
		if (!done) return;
		enabled = false;
		if (onFinished != null) onFinished(this);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>Plays forward (or in reverse) from where the tween stands.</summary>
	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	/// <summary>Back to the start of the way it plays, without applying a value.</summary>
	public void Reset()
	{
		mFactor = mDirection < 0f ? 1f : 0f;
	}

	/// <summary>Applies the value at factor (0 = from, 1 = to).</summary>
	protected abstract void OnUpdate(float factor);

	/// <summary>For a Begin with no duration: applies the end value at once and stops.</summary>
	protected void EndNow()
	{
		mFactor = 1f;
		OnUpdate(1f);
		enabled = false;
	}

	/// <summary>Finds or adds T on go and starts it forward from the beginning over duration
	/// (a Begin with no duration ends at once, see EndNow).</summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mDirection = 1f;
		comp.enabled = true;
		return comp;
	}
}
