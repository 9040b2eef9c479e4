// Stand-in for NGUI's UITweener: the base of the tweens. Once enabled it waits delay seconds, then
// moves its factor from 0 to 1 (or back, played in reverse) over duration seconds of Time.deltaTime,
// applying each step through OnUpdate. At the end of a Once tween it disables itself and calls
// onFinished and eventReceiver's callWhenFinished; Loop starts over and PingPong turns round.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public delegate void OnFinished(UITweener tween);

	public Style style = Style.Once;
	public float duration = 1f;
	public float delay = 0f;
	public string callWhenFinished;
	public OnFinished onFinished;

	GameObject mReceiver;
	float mFactor;
	float mDirection = 1f;
	float mDelayLeft = -1f;

	public GameObject eventReceiver
	{
		get { return mReceiver; }
		set { mReceiver = value; }
	}

	void OnEnable()
	{
		mDelayLeft = delay;
	}

	void Update()
	{
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= Time.deltaTime;
			return;
		}
		mFactor += (duration > 0f ? Time.deltaTime / duration : 1f) * mDirection;

		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
			else if (mFactor < 0f) mFactor += Mathf.Ceil(-mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -1f; }
			else if (mFactor < 0f) { mFactor = -mFactor; mDirection = 1f; }
		}

		if (style == Style.Once && (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			OnUpdate(mFactor, true);
			enabled = false;
			if (onFinished != null) onFinished(this);
			if (mReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			{
				mReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			OnUpdate(mFactor, false);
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
		mDelayLeft = delay;
	}

	/// <summary>Plays the other way from where it stands.</summary>
	public void Toggle()
	{
		Play(mDirection < 0f);
	}

	/// <summary>Applies the value at factor (0 = from, 1 = to).</summary>
	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>For a Begin with no duration: applies the end value at once and stops.</summary>
	protected void EndNow()
	{
		mFactor = 1f;
		OnUpdate(1f, true);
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
		comp.mDelayLeft = comp.delay;
		comp.enabled = true;
		return comp;
	}
}
