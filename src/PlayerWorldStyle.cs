/*
 * Loads one-shot couple or showcase clips onto the role and, where the logic hub and the animation
 * exist, attaches an end-of-clip event that calls c_CoupleAniEvent on the given owner. Nothing
 * here plays the clips.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;

/// <summary>
/// 角色在世界（以及界面展示情侣）时的表现：情侣动作按名字加载到身上，随机播放其中一组
/// </summary>
public class PlayerWorldStyle : PlayerStyle
{
	/// <summary>
	/// 情侣动作结束时的动画事件调用owner上的这个函数（展示情侣的界面据此隔一会儿播放下一组）
	/// </summary>
	private const string c_CoupleAniEvent = "PlayAinmationEvent";

	public override PlayerStyleType StyleType
	{
		get
		{
			return PlayerStyleType.World;
		}
	}

	/// <summary>
	/// 加载一个动作加到身上（个人展示的表情动作），没有要通知的对象
	/// </summary>
	public IEnumerator PrepareCoupleAnimation(string aniName)
	{
		List<string> aniNames = new List<string>();
		aniNames.Add(aniName);
		bool isBoy = OwnerPlayer != null && OwnerPlayer.RoleAttr != null && OwnerPlayer.RoleAttr.IsBoy;
		// A single name goes through the list overload with a null owner, so its end-of-clip event
		// has no object to notify.
		return PrepareCoupleAnimation(isBoy, null, aniNames);
	}

	/// <summary>
	/// 加载一组情侣动作加到身上，每个动作播完时通知owner
	/// </summary>
	public IEnumerator PrepareCoupleAnimation(bool isBoy, GameObject owner, List<string> aniNames)
	{
		for (int i = 0; i < aniNames.Count; i++)
		{
			string aniName = aniNames[i];
			// One-shot, so each clip reaches its end, where the event is raised.
			IEnumerator itor = LoadNamedAnimation(aniName, aniName, WrapMode.Once);
			while (itor.MoveNext())
			{
				yield return null;
			}
			// The event is added only when the logic hub and the Animation exist; otherwise the
			// clip is loaded without it.
			if (OwnerAni != null && CommonLogicData.UnityLogic != null && OwnerAni.Animation != null)
			{
				CommonLogicData.UnityLogic.AddAnimationEvent(aniName, OwnerAni.Animation, OwnerPlayer.RoleBody, owner, c_CoupleAniEvent);
			}
		}
	}
}
