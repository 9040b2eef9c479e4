/*
 * Draws a sign-in progress bar with clickable reward points for particular days. Start indexes the
 * serialized key points by their day. The caller then sets CurDay and DaysInfo and calls Refresh,
 * which moves the slider and hands each KeyPointInfo to the point for its day before redrawing
 * that point. Clicking an unclaimed point passes its KeyPointInfo back through OnClickDayBox.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using LoveDance.Client.Common;
using LoveDance.Client.Network;


public class SigninUI_progress : MonoBehaviour
{
	#region vars
	[SerializeField]
	UISlider mSlider;
	[SerializeField]
	GameObject mThumb;
	[SerializeField]
	UILabel mThumb_des;

	[SerializeField]
	SigninUI_progressKeyPoint[] keyPoints;
	#endregion

	#region data
	Dictionary<ESignInDay, SigninUI_progressKeyPoint> mDayComs;
	public ESignInDay CurDay { get; set; }
	public List<KeyPointInfo> DaysInfo { get; set; }

	public System.Action<KeyPointInfo> OnClickDayBox { get; set; }
	#endregion

	#region UI_func
	void Start()
	{
		mDayComs = new Dictionary<ESignInDay, SigninUI_progressKeyPoint>();
		for (int i = 0; i < keyPoints.Length; i++)
		{
			SigninUI_progressKeyPoint tp = keyPoints[i];
			tp.KeyPointCallback = OnClickDay;

			// A second key point with the same day still gets the click callback but is not
			// indexed, so Refresh never updates it.
			if (!mDayComs.ContainsKey(tp.DayID))
			{
				mDayComs.Add(tp.DayID, tp);
			}
		}
	}

	public void Refresh()
	{
		// The bar is scaled to seven days, so day 3 gives 3 / 7, about 0.43. DaysInfo must be set
		// before this runs.
		mSlider.sliderValue = (byte)CurDay / 7.0f;
		for (int i = 0; i < DaysInfo.Count; i++)
		{
			KeyPointInfo tp = DaysInfo[i];
			if (mDayComs.ContainsKey(tp.dayID))
			{
				mDayComs[tp.dayID].DayRewardInfo = tp;
				mDayComs[tp.dayID].Refresh();
			}
		}

		// The thumb label shows only when the current day has no key point of its own.
		mThumb.SetActive(!mDayComs.ContainsKey(CurDay));
		if (mThumb.activeSelf)
		{
			mThumb_des.text = CommonDef.GetDayStr((byte)CurDay, true, LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("All_Day"));
		}
	}

	void OnClickDay(SigninUI_progressKeyPoint point)
	{
		if (null != OnClickDayBox)
		{
			OnClickDayBox(point.DayRewardInfo);
		}
	}
	#endregion
}

public class SigninUI_progressKeyPoint : MonoBehaviour
{
	#region vars
	[SerializeField]
	UILabel mDay;
	[SerializeField]
	UISprite mIconInactive;
	[SerializeField]
	UISprite mIconActive;

	[SerializeField]
	GameObject[] mGoForeground;

	[SerializeField]
	ESignInDay mDayID;
	public ESignInDay DayID
	{
		get
		{
			return mDayID;
		}
	}

	[SerializeField]
	GameObject mEffect;
	#endregion

	#region data
	public KeyPointInfo DayRewardInfo { get; set; }
	public System.Action<SigninUI_progressKeyPoint> KeyPointCallback { get; set; }
	#endregion

	#region UI_func

	public void Refresh()
	{
		// A point without data hides itself. A point with data shows its foreground when active,
		// the claimed or unclaimed icon, and the effect only while active and unclaimed.
		gameObject.SetActive(null != DayRewardInfo);
		if (!gameObject.activeSelf)
		{
			return;
		}

		for (int i = 0; i < mGoForeground.Length; i++)
		{
			mGoForeground[i].SetActive(DayRewardInfo.isActive);
		}

		mIconActive.gameObject.SetActive(DayRewardInfo.hasGetReward);
		mIconInactive.gameObject.SetActive(!DayRewardInfo.hasGetReward);
		if (mEffect != null)
		{
			mEffect.SetActive(!DayRewardInfo.hasGetReward && DayRewardInfo.isActive);
		}

		mDay.text = CommonDef.GetDayStr((byte)DayRewardInfo.dayID,
			false,
			LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("All_Day"));
	}

	void Onclickbtn()
	{
		// Clicks on claimed points and on points without data are ignored.
		if (DayRewardInfo != null && !DayRewardInfo.hasGetReward)
		{
			if (KeyPointCallback != null)
			{
				KeyPointCallback(this);
			}
		}
	}

	#endregion
}

public class KeyPointInfo
{
	public ESignInDay curDay;
	public ESignInDay dayID;
	public RewardItemElem rewardItem;

	public bool hasGetReward;
	public bool isActive;
}
