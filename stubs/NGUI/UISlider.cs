// Stand-in for NGUI's UISlider: keeps a value from 0 to 1, snapped to numberOfSteps when that is over
// 1. A change of the value is sent to eventReceiver's functionName with the new value, as NGUI sends it.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public int numberOfSteps = 0;
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";

	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (numberOfSteps > 1) v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
			if (mValue == v) return;
			mValue = v;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			{
				eventReceiver.SendMessage(functionName, mValue, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
