/*
 * Runs one paired interaction animation between an inviter and an invitee. The constructor looks
 * up the action; if either player has a vehicle, loading waits for OnSyncVehicle, otherwise it
 * starts at once. LoadInteractAni moves the invitee onto the inviter's transform, removes wings,
 * switches both players to the interaction style, loads the voice and child animations, then plays
 * everything and keeps the longer clip length. OnUpdate counts that length down and then starts
 * RevertInitStatus, which restores transform, outfit, style, scale and music and drops both player
 * references. The host MonoBehaviour runs the coroutines and carries the music component.
 */
using UnityEngine;
using System.Collections;
using LoveDance.Client.Data.Amusement;
using LoveDance.Client.Logic.GlobData;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.MediaPlayer;
using LoveDance.Client.Network.Vehicle;

public class InteractInfo
{
	
	/// <summary>
	/// Hosts both coroutines and receives the GlobMusicCtrl component that MusicCtrl adds.
	/// </summary>
	private MonoBehaviour m_Mono = null;
	public PlayerBase m_InviterPlayer = null;//自己，发起人
	public PlayerBase m_BeInviterPlayer = null;//被邀请者
	private CAmusementInteractionInfo m_InteractInfo = null;
	private CoroutineHelper<Callback> m_CoroutineRevertInitStatus = null;
	private CoroutineHelper m_CoroutineLoadInteractAni = null;
	/// <summary>
	/// Set to the longer of the two played clips and counted down by OnUpdate.
	/// </summary>
	private float m_AnimationLength = 0;//动画时长
	private bool m_IsPlayingAnimation = false;
	private GlobMusicCtrl m_MusicCtrl = null;
	private Callback<InteractInfo> m_AniPlayEndCallback = null;
	/// <summary>
	/// Decides whether RevertInitStatus calls the callback passed to OnUpdate.
	/// </summary>
	private bool m_IsNeedSendAniEnd = false;
	/// <summary>
	/// True while loading is deferred until a vehicle sync arrives.
	/// </summary>
	private bool m_IsWaitCancleVehicle = false;

	/// <summary>
	/// Style given back to both players by RevertPlayerStyle after the interaction.
	/// </summary>
	private PlayerStyleType m_PlayerStyleType = LoveDance.Client.Common.PlayerStyleType.None;//本地玩家风格
	/// <summary>
	/// The invitee's own transform before it is moved; RevertInitStatus puts it back first.
	/// </summary>
	private Vector3 m_CachedInteractPosition = Vector3.zero;//缓存位置
	private Quaternion m_CachedInteractRotation = Quaternion.identity;//缓存朝向

    public InteractInfo(MonoBehaviour mbh, PlayerBase inviterRole, PlayerBase beInviterRole, byte actionId, bool isNeedSendAniEnd, 
		Callback<InteractInfo> cb, LoveDance.Client.Common.PlayerStyleType stypeType)
	{
		m_Mono = mbh;
		m_InviterPlayer = inviterRole;
		m_BeInviterPlayer = beInviterRole;
		m_IsNeedSendAniEnd = isNeedSendAniEnd;
		m_AniPlayEndCallback = cb;
		m_PlayerStyleType = stypeType;
		m_InteractInfo = AmusementMgr.GetAmusementInteractInfoByID(actionId);
		// If either player has a vehicle, loading waits for a vehicle sync message; otherwise it
		// starts immediately.
		if(CommonLogic.IsPlayerHasVehicle(m_InviterPlayer) || CommonLogic.IsPlayerHasVehicle(m_BeInviterPlayer))
		{
			m_IsWaitCancleVehicle = true;
		}
		else
		{
			m_IsWaitCancleVehicle = false;
			CoroutineLoadInteractAni.StartCoroutine(true);
		}
	}

	private CoroutineHelper CoroutineLoadInteractAni
	{
		get
		{
			if (null == m_CoroutineLoadInteractAni)
			{
				// Created on first use and bound to m_Mono.
				m_CoroutineLoadInteractAni = new CoroutineHelper(m_Mono, this.LoadInteractAni);
			}

			return m_CoroutineLoadInteractAni;
		}
	}
	private CoroutineHelper<Callback> CoroutineRevertInitStatus
	{
		get
		{
			if (null == m_CoroutineRevertInitStatus)
			{
				m_CoroutineRevertInitStatus = new CoroutineHelper<Callback>(m_Mono, this.RevertInitStatus);
			}
			return m_CoroutineRevertInitStatus;
		}
	}
	private GlobMusicCtrl MusicCtrl
	{
		get
		{
			if (null == m_MusicCtrl)
			{
				// Adds a GlobMusicCtrl to the host object on first use; later calls reuse that
				// component.
				m_MusicCtrl = m_Mono.gameObject.AddComponent<GlobMusicCtrl>();
			}
			return m_MusicCtrl;
		}
	}

	/// <summary>
	/// The caller supplies the frame time; e.g. a 2.5 s clip at 60 fps ends after about 150 calls.
	/// The end callback fires as soon as the revert coroutine starts, before the revert finishes.
	/// </summary>
	public void OnUpdate(float deltaTime, Callback callback)
	{
		if (m_IsPlayingAnimation)
		{
			m_AnimationLength -= deltaTime;
			if (m_AnimationLength <= 0)
			{
				m_IsPlayingAnimation = true;
				CoroutineRevertInitStatus.StartCoroutine(callback, true);

				if (null != m_AniPlayEndCallback)
				{
					m_AniPlayEndCallback(this);
				}
			}
		}
	}

	/// <summary>
	/// Any non-null message ends the wait, whatever its content; because the flag is cleared, later
	/// messages do not start loading again.
	/// </summary>
	public void OnSyncVehicle(GameMsg_S2C_SyncPlayerVehicleState msg)
	{
		if (null != msg && m_IsWaitCancleVehicle)
		{
			m_IsWaitCancleVehicle = false;
			CoroutineLoadInteractAni.StartCoroutine(true);
		}
	}

	private bool IsPlayerHasVehicle(PlayerBase player)
	{
		if(null != player && null != player.RoleStyle && player.RoleStyle.HasVehicle)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Each sub-step is an IEnumerator stepped by hand, one frame per step, so the steps run
	/// strictly in order inside a single coroutine. Without interaction info, nothing is done.
	/// </summary>
	private IEnumerator LoadInteractAni()
	{
		IEnumerator itor = null;
		if (null != m_InteractInfo)
		{
			//开始表情之前，把双方的位置交换
			if (null != m_BeInviterPlayer && null != m_InviterPlayer)
			{
				// Only the invitee moves, and its transform is cached first so the revert can
				// restore it.
				m_CachedInteractPosition = m_BeInviterPlayer.cachedTransform.position;
				m_CachedInteractRotation = m_BeInviterPlayer.cachedTransform.rotation;
				ResetPlayerTransform(m_BeInviterPlayer, m_InviterPlayer.cachedTransform.position, m_InviterPlayer.cachedTransform.rotation);
			}

			string inviterAni = m_InteractInfo.m_strAnimationNameSend;
			string beInviterAni = m_InteractInfo.m_strAnimationNameReceive;
			string effectSend = m_InteractInfo.m_strEffectSend;
			string effectReceive = m_InteractInfo.m_strEffectReceive;
            // With ignoreSex true, both players use scale 1.0 during the interaction.
            ChangeBodySizeScale(m_InviterPlayer, true);
            ChangeBodySizeScale(m_BeInviterPlayer, true);
			
			itor = UnLoadWing(m_InviterPlayer);
			while(itor.MoveNext())
			{
				yield return null;
			}

			itor = UnLoadWing(m_BeInviterPlayer);
			while(itor.MoveNext())
			{
				yield return null;
			}

			PlayerInteractionStyle mainStyle = null;
            // The lambda captures the style so the play step below can use it.
            itor = ChangePlayerStyle(m_InviterPlayer, inviterAni, effectSend, (style) => { mainStyle = style; });
			while(itor.MoveNext())
			{
				yield return null;
			}

			PlayerInteractionStyle otherStyle = null;
            itor = ChangePlayerStyle(m_BeInviterPlayer, beInviterAni, effectReceive, (style) => { otherStyle = style; });
			while(itor.MoveNext())
			{
				yield return null;
			}

			// Polls IsLoadFinish once per frame until the voice is ready.
			if(null != MusicCtrl && !string.IsNullOrEmpty(m_InteractInfo.m_strVoice))
			{
				MusicCtrl.LoadMusic(m_InteractInfo.m_strVoice);
				while(!MusicCtrl.IsLoadFinish)
				{
					yield return null;
				}
				
			}

			NewChild inviterChild = ChildManager.GetChildByParent(m_InviterPlayer);
			if (null != inviterChild)
			{
				itor = inviterChild.NewChildStyle.PrepareActionAnimation(m_InteractInfo.m_strChildNameSend);
				while(itor.MoveNext())
				{
					yield return null;
				}
			}

			NewChild beInviterChild = ChildManager.GetChildByParent(m_BeInviterPlayer);
			if (null != beInviterChild)
			{
				// The invitee's child is hidden when the action has no receive animation for it.
				if (string.IsNullOrEmpty(m_InteractInfo.m_strChildNmaeReceive))
				{
					beInviterChild.IsToShow = false;//不显示
				}
				else
				{
					itor = beInviterChild.NewChildStyle.PrepareActionAnimation(m_InteractInfo.m_strChildNmaeReceive);
					while(itor.MoveNext())
					{
						yield return null;
					}
				}
			}

			// The duration is the longer clip; e.g. send 3.0 s and receive 4.2 s gives 4.2 s.
			if (null != mainStyle && null != mainStyle.OwnerAni)
			{
				AnimationClip clip = mainStyle.OwnerAni.GetClip(inviterAni);
				if (null != clip)
				{
					m_AnimationLength = clip.length;
					mainStyle.PlayAnimationWithEffect(inviterAni, effectSend, false);
				}
			}

			if (null != otherStyle && null != otherStyle.OwnerAni)
			{
				AnimationClip aniClip = otherStyle.OwnerAni.GetClip(beInviterAni);
				if (null != aniClip)
				{
					if (aniClip.length > m_AnimationLength)
					{
						m_AnimationLength = aniClip.length;
					}
					otherStyle.PlayAnimationWithEffect(beInviterAni, effectReceive, false);
				}
			}

            if (null != inviterChild)
            {
                inviterChild.NewChildStyle.PlayAniByName(m_InteractInfo.m_strChildNameSend, null);
			}

            if (null != beInviterChild && !string.IsNullOrEmpty(m_InteractInfo.m_strChildNmaeReceive))
            {
                beInviterChild.NewChildStyle.PlayAniByName(m_InteractInfo.m_strChildNmaeReceive, null);
			}

			// From here OnUpdate counts down; if neither clip was found, the length stays 0 and
			// the revert starts on the next update.
			m_IsPlayingAnimation = true;

			//播放声音
			if(null != MusicCtrl && !string.IsNullOrEmpty(m_InteractInfo.m_strVoice))
			{
				//音乐播放完成，回调
				MusicCtrl.PlayMusicAfterLoad(OnFinishPlayAni);
				// Lowers media volume while the voice plays; OnFinishPlayAni sets it back to 1.0.
				MediaPlayerMgr.SetVolume(0.03f);
			}
		}
	}

	private void ResetPlayerTransform(PlayerBase player, Vector3 pos, Quaternion rot)
	{
		if(null != player)
		{
			player.cachedTransform.position = pos;
			player.cachedTransform.rotation = rot;
		}
	}

	private IEnumerator UnLoadWing(PlayerBase player)
	{
		if(null != player)
		{
			IEnumerator itor = null;
			itor = player.UnloadBodyPartAsync(ItemCloth_Type.ItemCloth_Type_Wing, true, false);
			while(itor.MoveNext())
			{
				yield return null;
			}
		}
	}

	//播放表情
    private IEnumerator ChangePlayerStyle(PlayerBase player, string clipName, string effectName, Callback<PlayerInteractionStyle> cb)
	{
		IEnumerator itor = null;
		if(null != player)
		{
			player.CurrentStyle = LoveDance.Client.Common.PlayerStyleType.None;

			PlayerInteractionStyle style = null;
			player.CurrentStyle = LoveDance.Client.Common.PlayerStyleType.Interaction;
			// The style is set to None and then to Interaction before the cast. An explicit cast
			// throws if RoleStyle is another type, while a null RoleStyle reaches the error log.
			// The callback receives the style before preparation starts.
			style = (PlayerInteractionStyle)player.RoleStyle;

			if(null != style)
			{
				if(null != cb)
				{
					cb.Invoke(style);
				}
                itor = style.PrepareAnimationWithEffect(clipName, effectName, false);
				while(itor.MoveNext())
				{
					yield return null;
				}
			}
			else
			{
				Debug.LogError("PlayerInteractionStyle can't get at player");
			}
		}
	}

	/// <summary>
	/// The callback runs only when m_IsNeedSendAniEnd is set. Clearing both players at the end
	/// leaves the instance without references to them.
	/// </summary>
	private IEnumerator RevertInitStatus(Callback callback)
	{
		IEnumerator itor = null;
		//首先把位置还原，不会导致瞬移
		ResetPlayerTransform(m_BeInviterPlayer, m_CachedInteractPosition, m_CachedInteractRotation);
		//不区分是谁先复原，都调这个方法就行
		itor = ResetPlayerStatus(m_InviterPlayer);
		while(itor.MoveNext())
		{
			yield return null;
		}
		itor = ResetPlayerStatus(m_BeInviterPlayer);
		while(itor.MoveNext())
		{
			yield return null;
		}
		ChangeBodySizeScale(m_InviterPlayer, false);
		ChangeBodySizeScale(m_BeInviterPlayer, false);

		MusicCtrl.ReleaseMusic();

		if(m_IsNeedSendAniEnd && null != callback)
		{
			callback();
		}

		m_IsPlayingAnimation = false;
		m_InviterPlayer = null;
		m_BeInviterPlayer = null;
	}

	private IEnumerator ResetPlayerStatus(PlayerBase player)
	{
		IEnumerator itor = null;
		if(null != player)
		{
			//创建服装,如果玩家只存在属性还未创建服装
			itor = RevertPlayer(player);
			while(itor.MoveNext())
			{
				yield return null;
			}
			//还原风格和小孩
			RevertPlayerStyle(player);
			NewChild tempChild = ChildManager.GetChildByParent(player);
			if(null != tempChild && null !=tempChild.NewChildStyle)
			{
				tempChild.NewChildStyle.StopInterActionAnimation();
				tempChild.IsToShow = true;
			}
		}
	}

	private IEnumerator RevertPlayer(PlayerBase player)
	{
		if (null == player)
		{
			yield break;
		}
		else
		{
			LoveDance.Client.Logic.Role.PlayerAttr playerAttr = player.RoleAttr;
			IEnumerator itor = null;
			// Outfit, effects and cloth effects are restored only when neither transform ID is
			// above 0; the vehicle is always restored.
			if (playerAttr != null && playerAttr.TransformID <= 0 && playerAttr.AmusentTransformID <= 0)
			{
				itor = player.ReverBodyToNormalImageAsync();
				while (itor.MoveNext())
				{
					yield return null;
				}

				itor = player.RevertEffectAsync(false);
				while (itor.MoveNext())
				{
					yield return null;
				}

                //恢复服装贴图的光效.
                itor = player.RevertClothEffectAsync();
                while (itor.MoveNext())
                {
                    yield return null;
                }
			}

			itor = player.RevertVehicleAsync(false);
			while (itor.MoveNext())
			{
				yield return null;
			}
		}
	}

	private void RevertPlayerStyle(PlayerBase player)
	{
		if(null != player && player.CurrentStyle != m_PlayerStyleType)
		{
			player.CurrentStyle = m_PlayerStyleType;
		}
	}

	/// <summary>
	/// With ignoreSex true the rate is 1.0. Otherwise boys get 1.058, and girls or players without
	/// RoleAttr get 1.0.
	/// </summary>
	private void ChangeBodySizeScale(PlayerBase player, bool ignoreSex)
	{
		if(null != player)
		{
            float rate = 1.0f;
            if (!ignoreSex)
            {
                if (null != player.RoleAttr && player.RoleAttr.IsBoy)
                {
                    rate = 1.058f;
                }
                else if (null != player.RoleAttr && player.RoleAttr.IsGirl)
                {
                    rate = 1.0f;
                }
            }
            player.ChangeBodySizeScale(rate);
		}
	}

	/// <summary>
	/// Passed to PlayMusicAfterLoad as the callback for when the voice finishes.
	/// </summary>
	private void OnFinishPlayAni()
	{
		MediaPlayerMgr.SetVolume(1.0f);
	}
}
