// Stand-in for NGUI's UIButtonMessage: on a click sends functionName to target (to its own object
// when no target is set), with its own object as the argument.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public string functionName;

	/// <summary>Where the message goes; null means this object.</summary>
	public GameObject target;

	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		GameObject go = target != null ? target : gameObject;
		go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
