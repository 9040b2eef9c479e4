// Stand-in for NGUI's UIButtonMessage: on its trigger (a click by default) sends functionName to
// target (to its own object when no target is set), with its own object as the argument.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}

	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	GameObject mTarget;

	/// <summary>Where the message goes; null means this object.</summary>
	public GameObject target
	{
		get { return mTarget; }
		set { mTarget = value; }
	}

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick) Send();
	}

	void OnDoubleClick()
	{
		if (enabled && trigger == Trigger.OnDoubleClick) Send();
	}

	void OnPress(bool isPressed)
	{
		if (enabled && (isPressed ? trigger == Trigger.OnPress : trigger == Trigger.OnRelease)) Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject go = mTarget != null ? mTarget : gameObject;
		go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
