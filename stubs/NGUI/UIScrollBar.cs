// Stand-in for NGUI's UIScrollBar: keeps its value (0..1) and calls onChange when the value changes.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	public delegate void OnScrollBarChange(UIScrollBar sb);

	public OnScrollBarChange onChange;

	float mValue;

	public float scrollValue
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			if (onChange != null) onChange(this);
		}
	}
}
