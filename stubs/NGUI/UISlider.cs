// Stand-in for NGUI's UISlider: keeps a value from 0 to 1, snapped to numberOfSteps when that is over
// 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public int numberOfSteps = 0;

	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (numberOfSteps > 1) v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
			mValue = v;
		}
	}
}
