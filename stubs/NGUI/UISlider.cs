// Stand-in for NGUI's UISlider: keeps a value from 0 to 1 (snapped to numberOfSteps when that is over
// 1) and reports changes to onValueChange and to eventReceiver's functionName.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public delegate void OnValueChange(float val);

	public int numberOfSteps = 0;
	public string functionName = "OnSliderChange";
	public OnValueChange onValueChange;

	float mValue = 1f;
	GameObject mReceiver;

	public GameObject eventReceiver
	{
		get { return mReceiver; }
		set { mReceiver = value; }
	}

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (numberOfSteps > 1) v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
			if (mValue == v) return;
			mValue = v;
			if (onValueChange != null) onValueChange(v);
			if (mReceiver != null && !string.IsNullOrEmpty(functionName))
			{
				mReceiver.SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
