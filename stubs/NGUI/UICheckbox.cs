// Stand-in for NGUI's UICheckbox: a check box, or a radio button when radioButtonRoot is set
// (checking one unchecks the other check boxes under that root). A click (OnClick) toggles it, except
// that a checked radio button stays checked. A change is reported to onStateChange, and sent with
// the new state as functionName to eventReceiver.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state);

	public Transform radioButtonRoot;
	public OnStateChange onStateChange;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";

	bool mChecked;

	public bool isChecked
	{
		get { return mChecked; }
		set { Set(value); }
	}

	void OnClick()
	{
		if (!enabled) return;
		if (mChecked && radioButtonRoot != null) return;
		Set(!mChecked);
	}

	void Set(bool state)
	{
		if (mChecked == state) return;
		mChecked = state;
		if (state && radioButtonRoot != null)
		{
			foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
			{
				if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
			}
		}
		if (onStateChange != null) onStateChange(state);
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
		{
			eventReceiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
		}
	}
}
