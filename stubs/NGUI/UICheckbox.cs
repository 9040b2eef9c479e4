// Stand-in for NGUI's UICheckbox: a check box, or a radio button when radioButtonRoot is set
// (checking one unchecks the other check boxes under that root). A click (OnClick) toggles it, except
// that a checked radio button stays checked. A change is reported to onStateChange.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state);

	public OnStateChange onStateChange;

	bool mChecked;
	Transform mRadioRoot;

	public Transform radioButtonRoot
	{
		get { return mRadioRoot; }
		set { mRadioRoot = value; }
	}

	public bool isChecked
	{
		get { return mChecked; }
		set { Set(value); }
	}

	void OnClick()
	{
		if (!enabled) return;
		if (mChecked && mRadioRoot != null) return;
		Set(!mChecked);
	}

	void Set(bool state)
	{
		if (mChecked == state) return;
		mChecked = state;
		if (state && mRadioRoot != null)
		{
			foreach (UICheckbox cb in mRadioRoot.GetComponentsInChildren<UICheckbox>(true))
			{
				if (cb != this && cb.mRadioRoot == mRadioRoot) cb.Set(false);
			}
		}
		if (onStateChange != null) onStateChange(state);
	}
}
