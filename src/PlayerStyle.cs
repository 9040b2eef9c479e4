/*
 * Base for a role's display style: Create builds the subclass for a style type, Attach binds it to
 * a role and wraps the body in an AnimationCell, and BeRemoved undoes that. Clips loaded by name
 * are tracked in a list and released on removal; vehicle clips are tracked through the vehicle
 * info and released on dismount. The last requested move state is remembered, so walk rebuilds,
 * mounting and dismounting can replay stand or move.
 */
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Vehicle;
using LoveDance.Client.Loader;

/// <summary>
/// 角色的表现方式：动画、能否移动、坐骑上的动作。由PlayerBase.CurrentStyle切换，
/// 每种PlayerStyleType对应一个子类，没有子类的类型用这个基类。
/// </summary>
public class PlayerStyle
{
	public const string STAND = "Stand";
	public const string MOVE = "Move";

	private PlayerBase m_OwnerPlayer = null;
	private AnimationCell m_OwnerAni = null;
	private PlayerStyleType m_StyleType = PlayerStyleType.None;
	/// <summary>
	/// Last requested state; kept even with no AnimationCell so later animation setup replays it.
	/// </summary>
	private AniMoveState m_MoveState = AniMoveState.Stand;

	/// <summary>
	/// Set while mounted; PlayMoveAnimation uses the vehicle's clips whenever this is not null.
	/// </summary>
	private VehicleInfo m_VehicleInfo = null;

	/// <summary>
	/// 本表现按名字加载过的动作，被换下时释放
	/// </summary>
	private List<string> m_LoadedAnis = new List<string>();

	/// <summary>
	/// 按类型创建风格：有子类的类型用子类，其余用基类
	/// </summary>
	public static PlayerStyle Create(PlayerStyleType styleType)
	{
		PlayerStyle style = null;
		switch (styleType)
		{
			case PlayerStyleType.World:
				style = new PlayerWorldStyle();
				break;
			case PlayerStyleType.Interaction:
				style = new PlayerInteractionStyle();
				break;
			case PlayerStyleType.Amusement:
				style = new PlayerAmusementStyle();
				break;
			case PlayerStyleType.BigMamaNpc:
				style = new PlayerBigMamaNpcStyle();
				break;
			case PlayerStyleType.BigMamaPlayer:
				style = new PlayerBigMamaPlayerStyle();
				break;
			case PlayerStyleType.CeremonyOut:
				style = new PlayerCeremonyOutStyle();
				break;
			case PlayerStyleType.Review:
				style = new PlayerReviewStyle();
				break;
			case PlayerStyleType.PickUpItem:
				style = new PlayerPickUpStyle();
				break;
			case PlayerStyleType.Stage:
				style = new PlayerStageStyle();
				break;
			default:
				style = new PlayerStyle();
				break;
		}
		// Set after construction for every type, so the base StyleType reports the requested type;
		// the shown subclasses override StyleType with their own value.
		style.m_StyleType = styleType;
		return style;
	}

	public virtual PlayerStyleType StyleType
	{
		get { return m_StyleType; }
	}

	/// <summary>
	/// 这种表现下角色能否自己移动
	/// </summary>
	public virtual bool CanMove
	{
		get { return false; }
	}

	/// <summary>
	/// 这种表现需要的动画是否已加载
	/// </summary>
	protected virtual bool IsExistAni
	{
		get { return true; }
	}

	public PlayerBase OwnerPlayer
	{
		get { return m_OwnerPlayer; }
	}

	public AnimationCell OwnerAni
	{
		get { return m_OwnerAni; }
	}

	/// <summary>
	/// 是否在坐骑上（自己的或别人的）
	/// </summary>
	public bool HasVehicle
	{
		get { return m_VehicleInfo != null; }
	}

	/// <summary>
	/// 装到角色上：先OnAwake，动画已加载时加动画，能移动时加移动脚本
	/// </summary>
	public void Attach(PlayerBase player)
	{
		m_OwnerPlayer = player;
		// Without a body the cell stays null, and the calls below skip adding and playing clips.
		if (player.RoleBody != null)
		{
			m_OwnerAni = new AnimationCell(player.RoleBody);
		}
		// OnAwake runs after owner and cell are set, so subclasses can use them, and before the
		// IsExistAni and CanMove checks.
		OnAwake();
		if (IsExistAni)
		{
			InitAnimation();
			AddWalkAnimation();
		}
		if (CanMove)
		{
			AddMovingScript();
		}
	}

	public virtual void OnAwake()
	{
	}

	protected virtual void InitAnimation()
	{
	}

	/// <summary>
	/// 站立和移动的动画，飞行时用飞行的动画
	/// </summary>
	public virtual void AddWalkAnimation()
	{
		if (m_OwnerAni == null || m_OwnerPlayer == null)
		{
			return;
		}
		// A missing RoleAttr counts as a boy.
		bool isBoy = m_OwnerPlayer.RoleAttr == null || m_OwnerPlayer.RoleAttr.IsBoy;
		string standName = isBoy ? AnimationLoader.StandWorldBoy : AnimationLoader.StandWorldGirl;
		// E.g. a flying girl gets "Fly_World_Girl", a walking boy "Run_World_Boy".
		string moveName = (m_OwnerPlayer.PlayerMoveType == PlayerMoveType.Fly ? "Fly_World_" : "Run_World_") + (isBoy ? "Boy" : "Girl");
		m_OwnerAni.AddClip(AnimationLoader.GetAnimationClip(standName), STAND, UnityEngine.WrapMode.Loop, 1);
		m_OwnerAni.AddClip(AnimationLoader.GetAnimationClip(moveName), MOVE, UnityEngine.WrapMode.Loop, 1);
		// Replays the saved state so the role keeps standing or moving after the clips are set up
		// again.
		PlayMoveAnimation(m_MoveState);
	}

	public virtual void RemoveWalkAnimation()
	{
		if (m_OwnerAni != null && m_OwnerAni.Animation != null)
		{
			// Only stops playback; the clips themselves are not removed here.
			m_OwnerAni.Animation.Stop();
		}
	}

	public virtual void AddMovingScript()
	{
	}

	public virtual void RemoveMovingScript()
	{
	}

	public virtual void OnUpdate()
	{
	}

	/// <summary>
	/// 被换下时：去掉移动脚本和动画，释放按名字加载过的动作
	/// </summary>
	public virtual void BeRemoved()
	{
		// Mirrors Attach: the moving script is removed only when CanMove says it was added.
		if (CanMove)
		{
			RemoveMovingScript();
		}
		RemoveWalkAnimation();
		// Each recorded clip name is taken off the body and released, then the list is emptied so
		// a second call releases nothing.
		for (int i = 0; i < m_LoadedAnis.Count; i++)
		{
			if (m_OwnerAni != null)
			{
				m_OwnerAni.DestroyClip(m_LoadedAnis[i]);
			}
			AnimationLoader.ReleaseSingleAnimation(m_LoadedAnis[i]);
		}
		m_LoadedAnis.Clear();
	}

	/// <summary>
	/// 加载动作片段clipName，以aniName加到身上
	/// </summary>
	protected IEnumerator LoadNamedAnimation(string clipName, string aniName, UnityEngine.WrapMode wrapMode)
	{
		// Stepped by hand, one step per frame; any wait object it yields counts as a plain frame.
		IEnumerator itor = AnimationLoader.LoadSingleAnimation(clipName);
		while (itor.MoveNext())
		{
			yield return null;
		}
		// The clip name, not aniName, is recorded, and only once however often it is loaded.
		if (!m_LoadedAnis.Contains(clipName))
		{
			m_LoadedAnis.Add(clipName);
		}
		if (m_OwnerAni != null)
		{
			m_OwnerAni.AddClip(AnimationLoader.GetAnimationClip(clipName), aniName, wrapMode, 3);
		}
	}

	/// <summary>
	/// 加载动作片段并以它的名字从头播放；duration大于0时播放这么久后回到站立
	/// </summary>
	public IEnumerator PlayNamedAnimation(string aniName, float duration, UnityEngine.WrapMode wrapMode)
	{
		IEnumerator itor = LoadNamedAnimation(aniName, aniName, wrapMode);
		while (itor.MoveNext())
		{
			yield return null;
		}
		PlaySingleAnimation(aniName);
		// E.g. a duration of 2 plays the clip, waits 2 seconds, then crossfades to standing, or to
		// the vehicle's standby clip while mounted.
		if (duration > 0f)
		{
			yield return new UnityEngine.WaitForSeconds(duration);
			PlayMoveAnimation(AniMoveState.Stand);
		}
	}

	/// <summary>
	/// 从头播放一个已加上的动作
	/// </summary>
	public void PlaySingleAnimation(string aniName)
	{
		if (m_OwnerAni != null && m_OwnerAni.GetClip(aniName) != null)
		{
			// Rewinding first makes a clip that is already playing start over; names not added to
			// the cell are ignored.
			m_OwnerAni.Rewind(aniName);
			m_OwnerAni.CrossFade(aniName);
		}
	}

	/// <summary>
	/// 播放站立或移动的动画，在坐骑上时播放坐骑上的动画
	/// </summary>
	public void PlayMoveAnimation(AniMoveState moveState)
	{
		m_MoveState = moveState;
		if (m_OwnerAni == null)
		{
			return;
		}
		// Mounted: the vehicle's standby clip for Stand, its moving clip for any other state.
		if (m_VehicleInfo != null)
		{
			m_OwnerAni.CrossFade(moveState == AniMoveState.Stand ? m_VehicleInfo.m_strStandbyAniName : m_VehicleInfo.m_strMovingAniName);
		}
		else
		{
			m_OwnerAni.CrossFade(moveState == AniMoveState.Stand ? STAND : MOVE);
		}
	}

	/// <summary>
	/// 移动方式（走或飞）改变后换上对应的移动动画
	/// </summary>
	public void ChangeMoveAnimation()
	{
		// Stop, then rebuild, so AddWalkAnimation picks the fly or run clip for the current
		// PlayerMoveType.
		RemoveWalkAnimation();
		AddWalkAnimation();
	}

	/// <summary>
	/// 换上一个部位后的移动动画：有翅膀时飞，没有时走
	/// </summary>
	public void ChangeMoveAnimation(uint itemId, ItemCloth_Type clothPos)
	{
		if (clothPos == ItemCloth_Type.ItemCloth_Type_Wing && m_OwnerPlayer != null)
		{
			// An itemId of 0 means the wing slot was emptied, so the role walks; any other wing
			// makes it fly. This only sets the owner's move type.
			m_OwnerPlayer.PlayerMoveType = itemId != 0 ? PlayerMoveType.Fly : PlayerMoveType.Walk;
		}
	}

	/// <summary>
	/// 坐上坐骑：加载并加上坐骑上的站立和移动动画
	/// </summary>
	public IEnumerator AddVehicleAnimationWithInfo(uint ownerID, int vehiclePos, VehicleInfo info)
	{
		if (info == null)
		{
			yield break;
		}
		// Stored before loading, so the role counts as mounted while the vehicle clips are still
		// loading.
		m_VehicleInfo = info;

		IEnumerator itor = AnimationLoader.LoadSingleAnimation(info.m_strStandbyAniName);
		while (itor.MoveNext())
		{
			yield return null;
		}
		itor = AnimationLoader.LoadSingleAnimation(info.m_strMovingAniName);
		while (itor.MoveNext())
		{
			yield return null;
		}
		if (m_OwnerAni != null)
		{
			m_OwnerAni.AddClip(AnimationLoader.GetAnimationClip(info.m_strStandbyAniName), info.m_strStandbyAniName, UnityEngine.WrapMode.Loop, 2);
			m_OwnerAni.AddClip(AnimationLoader.GetAnimationClip(info.m_strMovingAniName), info.m_strMovingAniName, UnityEngine.WrapMode.Loop, 2);
		}
		// Crossfades to the vehicle's standby or moving clip for the saved state.
		PlayMoveAnimation(m_MoveState);
	}

	/// <summary>
	/// 坐上别人的坐骑或下来（vehicleID为0）
	/// </summary>
	public void ChangeOtherVehicleAnimation(uint vehicleID, int vehiclePos, uint ownerID)
	{
		// A vehicle ID of 0 means getting off.
		if (vehicleID == 0)
		{
			RemoveVehicleAnimation();
			return;
		}
		// An unknown ID or a missing owner changes nothing.
		VehicleInfo info = StaticData.VehicleMgr.GetVehicleInfoByID(vehicleID);
		if (info != null && m_OwnerPlayer != null)
		{
			m_OwnerPlayer.StartCoroutine(AddVehicleAnimationWithInfo(ownerID, vehiclePos, info));
		}
	}

	/// <summary>
	/// 下坐骑：去掉坐骑上的动画，回到站立或移动动画
	/// </summary>
	public void RemoveVehicleAnimation()
	{
		if (m_VehicleInfo != null)
		{
			if (m_OwnerAni != null)
			{
				m_OwnerAni.DestroyClip(m_VehicleInfo.m_strStandbyAniName);
				m_OwnerAni.DestroyClip(m_VehicleInfo.m_strMovingAniName);
			}
			AnimationLoader.ReleaseSingleAnimation(m_VehicleInfo.m_strStandbyAniName);
			AnimationLoader.ReleaseSingleAnimation(m_VehicleInfo.m_strMovingAniName);
		}
		// Cleared even when no vehicle was set; the saved state then replays STAND or MOVE.
		m_VehicleInfo = null;
		PlayMoveAnimation(m_MoveState);
	}
}
