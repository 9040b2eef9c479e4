/*
 * Sets up the two-dancer guide scene. Awake fixes the dancer count at 2, clears the stage slots,
 * caches stand positions and dance effects, and sets the play VSync count. Start fixes the camera.
 * On entry, the NPC goes to point 0 and the main player to point 1 of stand set 1, each with its
 * effect attached. OnDestroy detaches the effects again.
 */
using System.Collections;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Logic;
using UnityEngine;

public class GuideScene : IScenceType
{
	private int m_DancerCount;
	private int[] m_DancerStagePos;
	private CSceneBehaviour m_SceneBehaviour;
	private IStandPlayerPosition[] m_StandPlayerPosition;
	private PlayMakerFSM[] m_DanceEffects;

	private void Awake()
	{
		m_DancerCount = 2;
		// Four slots, each -1 until a dancer takes it; entry fills only slots 0 and 1.
		m_DancerStagePos = new int[4] { -1, -1, -1, -1 };

		m_SceneBehaviour = GetComponent<CSceneBehaviour>();
		m_StandPlayerPosition = m_SceneBehaviour.StandPlayerPosition;
		m_DanceEffects = m_SceneBehaviour.DanceEffect;

		GameSetting.gameSetting.VSyncCount = CommonDef.GAMESETTING_PLAY_VSYNC;
	}

	private void Start()
	{
		m_SceneBehaviour.CameraFixed(true);
	}

	private void _LocateEffect(PlayerBase dancerPlayer, int nIndex)
	{
		// Out-of-range indices and empty effect slots are ignored.
		if (nIndex >= 0 && nIndex < m_DanceEffects.Length)
		{
			var fsm = m_DanceEffects[nIndex];
			if (fsm != null)
			{
				// The effect is parented to the dancer's camera-facing pivot and centered on it.
				fsm.transform.parent = dancerPlayer.RolePivot.PivotLookCamera;
				fsm.transform.localPosition = Vector3.zero;
			}
		}
	}

	private void _ClearEffect()
	{
		for (int i = 0, cnt = m_DanceEffects.Length; i < cnt; ++i)
		{
			var fsm = m_DanceEffects[i];
			if (fsm != null)
			{
				fsm.transform.parent = null;
			}
		}
	}

	public void PlayerEnterScene(bool bNewStyle)
	{
		// With m_DancerCount fixed at 2, this always picks stand set index 1.
		var guidePosition = m_StandPlayerPosition[m_DancerCount - 1];

		var npcPlayer = CommonLogicData.NpcPlayer;
		if (null != npcPlayer)
		{
			m_DancerStagePos[0] = 0;
			npcPlayer.cachedTransform.position = guidePosition.PlayerPosition[0].position;
			_LocateEffect(npcPlayer, 0);
			npcPlayer.CurrentStyle = PlayerStyleType.Guide;
		}

		var mainPlayer = CommonLogicData.MainPlayer;
		if (null != mainPlayer)
		{
			m_DancerStagePos[1] = 1;
			var pos = guidePosition.PlayerPosition[1].position;
			_LocateEffect(mainPlayer, 1);
			// Only the x and y of the stand point are kept; z is forced to -1.
			pos.z = -1f;
			mainPlayer.cachedTransform.position = pos;
			mainPlayer.CurrentStyle = PlayerStyleType.Guide;
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		_ClearEffect();
	}

	public override IEnumerator IEPlayerEnterScene(bool bNewStyle)
	{
		PlayerEnterScene(bNewStyle);
		yield return null;
	}
}
