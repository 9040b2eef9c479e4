/*
 * Stages a child CG scene. Awake reads the CG type from the ChildCGBehaviour on the same object
 * and the stand transforms from the current scene behaviour. The enter coroutine copies the main
 * player onto a stand chosen by sex. Unless the type is SongZou or there is no couple, it asks the
 * server for the partner's person info and waits for OnGetPersonInfoResult to fill m_CoupleInfo.
 * It then creates the partner on the other stand. Each created player gets physics and the
 * WeddingIn style and is kept in m_PlayerList. OnDestroyScene destroys those players, picks a
 * return tip by CG type, flags wish items as new and switches back to the world.
 */
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Logic.Couple;
using LoveDance.Client.Logic.Itembag;
using LoveDance.Client.Logic.Scene;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network.Wedding;
using UnityEngine;

public class ChildCGScene : IScenceType
{
	private const PlayerStyleType SCENE_STYLE = PlayerStyleType.WeddingIn;

	private SceneBehaviourBase m_SceneBehaviour;
	private CGType m_CurCGType;
	private PersonInfo m_CoupleInfo;
	private Transform[] m_TransStands;
	private List<PlayerBase> m_PlayerList;                             //人物列表
	private ChildCGBehaviour m_ChildCGBehaviour;

	//是否只显示主玩家单人
	private bool IsShowMainPlayerOnly
	{
		get
		{
			// SongZou is the only CG type that shows the main player alone.
			return m_CurCGType == CGType.SongZou;
		}
	}

	private void Awake()
	{
		m_ChildCGBehaviour = GetComponent<ChildCGBehaviour>();
		m_CurCGType = m_ChildCGBehaviour.CurCGType;

		//获取场景行为脚本
		m_SceneBehaviour = CommonLogicData.CurrentSceneBehaviour;

		//获取主玩家和神父位置
		if (null != m_SceneBehaviour)
		{
			// Stand set 0 is indexed by sex value through GetStandTrans.
			m_TransStands = m_SceneBehaviour.GetStandPlayerPositions(0);	// 男生
		}
		else
		{
			Debug.LogError("ChildCGScene.Awake m_SceneBehaviour can not be null");
		}
	}

	private void Start()
	{
		// The handler stores the reply in m_CoupleInfo, which IEPlayerEnterScene polls while
		// waiting.
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetPersonInfoResult, OnGetPersonInfoResult);
	}

	private void OnDestroy()
	{
		ChildData.IsInCG = false;
	}

	public override IEnumerator IEPlayerEnterScene(bool bNewStyle)
	{
		IEnumerator itor = null;
		var standSex = Sex_Type.None; Transform standTrans = null; PlayerBase standPlayer = null;

		var coupleRoleId = CoupleData.CoupleRoleId;
		// A non-positive couple id is only logged. The coroutine goes on, and isShowCouple below
		// is false only when the id is exactly 0.
		if (0 >= coupleRoleId)
		{
			Debug.LogError("ChildCGScene.Awake m_CoupleRoleId must larger than 0");
		}
		var smallId = CoupleData.SmallRoleId;
		var isShowCouple = (false == IsShowMainPlayerOnly) && (0 != coupleRoleId);
		// 请求重生业伴数据
		if (isShowCouple)
		{
			MsgSender.SendMsg<GameMsg_C2S_GetPersonInfo>(delegate(GameMsg_C2S_GetPersonInfo msg)
				{
					if (null != msg)
					{
						msg.m_RoleID = coupleRoleId;
					}
				});
		}

		#region 生成主玩家
		// Without a couple, the main player always takes the Male stand. With a couple,
		// GetStandSexType may override the real sex using the small role id.
		standSex = isShowCouple ? GetStandSexType(CommonLogic.GetMainPlayerSexType(), CommonLogicData.MainPlayerID, smallId) : Sex_Type.Male;
		standTrans = GetStandTrans(standSex);
		if (null != standTrans)
		{
			//添加玩家
			standPlayer = PlayerManager.CopyLogic(CommonLogicData.MainPlayer, standTrans.gameObject, null);
			// The copy is created before ShowPlayer runs, and its RoleGene is cleared.
			if (null != standPlayer)
				standPlayer.RoleGene = null;

			itor = ShowPlayer(standPlayer, standSex);
			while (itor.MoveNext()) { yield return itor.Current; }
		}
		#endregion

		#region 生成业伴
		if (isShowCouple)
		{
			// Polls once per frame until the person info reply has arrived.
			while (null == m_CoupleInfo) { yield return null; }

			standSex = GetStandSexType((Sex_Type)m_CoupleInfo.m_cSex, m_CoupleInfo.m_nRoleId, smallId);
			standTrans = GetStandTrans(standSex);
			if (null != standTrans)
			{
				var attr = new BriefAttr();
				attr.m_strRoleName = m_CoupleInfo.m_roleName;
				// A sex value of 1 marks the partner as a boy; any other value means a girl.
				attr.m_bIsBoy = (1 == m_CoupleInfo.m_cSex ? true : false);
				attr.m_nSkinColor = m_CoupleInfo.m_cSkin;
				attr.m_nRoleID = m_CoupleInfo.m_nRoleId;
				standPlayer = PlayerManager.CreateLogic(standTrans.gameObject, attr, true, m_CoupleInfo.m_ItemPacket, null, false);
				// The partner is built locally from the reply and set to ignore sync.
				standPlayer.IgnoreSync = true;

				itor = ShowPlayer(standPlayer, standSex);
				while (itor.MoveNext()) { yield return itor.Current; }
			}
		}
		#endregion

		CommonLogicData.MainPlayer.IsToShow = false;
		// Runs only after both players are placed, so the behaviour never sees a half-built scene.
		m_ChildCGBehaviour.IsReadyShow = true;
	}

	public void OnDestroyScene()
	{
		// Destruction runs on MainCoroutine's runner, not on this component.
		MainCoroutine.mainCoroutine.StartCoroutine(DestroyAllPlayers());

		BackToWorldData worldData = new BackToWorldData();
		if (m_CurCGType == CGType.XinYuan) //接受心愿
		{
			worldData.m_strTips = SystemTips.GetTipsContent("ReceiveUseeXingyuanRes");
		}
		else if (m_CurCGType == CGType.XuYuanXing) //许愿许星
		{
			// The reward tip and new-item flags are given once: CanGetXinYuan is cleared right
			// after use, and later visits get the _Other tip.
			if (ChildData.CanGetXinYuan)
			{
				worldData.m_strTips = SystemTips.GetTipsContent("ReceiveUseeXYXRes");
				ChildData.CanGetXinYuan = false;

				CItemBase wishCardItem = new CItemBase();
				CItemBase wishLetterItem = new CItemBase();
				PlayerBase player = CommonLogicData.MainPlayer;
				// The placeholder items are replaced by bag lookups only when a main player with
				// an item bag exists; a failed lookup yields null and is skipped.
				if ((player != null) && (player.RoleItem != null))
				{
					wishCardItem = player.RoleItem.GetItemByType(ChildData.WishCardID);
					wishLetterItem = player.RoleItem.GetItemByType(ChildData.WishLetterID);
				}

				if (wishCardItem != null)
				{
					ItemBagData.mItemBagNewItem.AddItem((Item_Column)wishCardItem.m_nColumn, wishCardItem.m_nIndex);
					ItemBagData.mItemBagNewItem.Save();
				}

				if (wishLetterItem != null)
				{
					ItemBagData.mItemBagNewItem.AddItem((Item_Column)wishLetterItem.m_nColumn, wishLetterItem.m_nIndex);
					ItemBagData.mItemBagNewItem.Save();
				}
			}
			else
			{
				worldData.m_strTips = SystemTips.GetTipsContent("ReceiveUseeXYXRes_Other");
			}
		}
		SceneSwitchMgr.TrySwitch(new WorldSceneSwitch(UIFlag.ui_world, worldData));
	}

	#region 场景管理

	// 创建玩家
	private IEnumerator ShowPlayer(PlayerBase standPlayer, Sex_Type standSex)
	{
		IEnumerator itor = null;
		if (null != standPlayer)
		{
			//更新玩家主题
			if (null != m_ChildCGBehaviour)
			{
				m_ChildCGBehaviour.AddPlayer(standPlayer.RoleBody, (byte)standSex);
			}

			itor = standPlayer.CreatePhysics(true, PhysicsType.Player);
			while (itor.MoveNext()) { yield return itor.Current; }

			standPlayer.cachedTransform.localScale = Vector3.one;
			standPlayer.CurrentStyle = PlayerStyleType.WeddingIn;

			AddToList(standPlayer);
		}
	}

	private IEnumerator DestroyAllPlayers()
	{
		//循环删除所有玩家
		List<PlayerBase> playerList = m_PlayerList;
		PlayerBase playBase = null;
		IEnumerator itor = null;

		// Walks backward so that RemoveAt never shifts entries not yet visited. The index and
		// count are rechecked after each yield.
		for (int i = (null != playerList ? playerList.Count : 0) - 1; i >= 0; --i)
		{
			playBase = playerList != null && i < playerList.Count ? playerList[i] : null;

			if (playBase != null)
			{
				// The player is taken off the list before its destroy coroutine runs.
				playerList.RemoveAt(i);

				itor = playBase.DestroyPlayer();
				while (itor.MoveNext())
				{
					yield return itor.Current;
				}
			}
		}
	}

	#endregion

	#region 消息监听

	private void OnGetPersonInfoResult(GameMsgBase Msg)
	{
		var res = Msg as GameMsg_S2C_GetPersonInfoResult;
		if (null != res)
		{
			m_CoupleInfo = res.personInfo;
		}
	}

	#endregion

	#region private function

	private Transform GetStandTrans(Sex_Type sex)
	{
		var idx = (byte)sex;
		// The sex enum's numeric value is used as the array index; a null array or an index past
		// the end returns null, and that player is not created.
		return (null != m_TransStands && idx < m_TransStands.Length ? m_TransStands[idx] : null);
	}

	private Sex_Type GetStandSexType(Sex_Type sex, uint roleId, uint smallId)
	{
		// Example: with smallId 0 the given sex is kept. With smallId 7, role 7 gets Female and
		// role 9 gets Male.
		return (0 < smallId ? (smallId == roleId ? Sex_Type.Female : Sex_Type.Male) : sex);
	}

	private void AddToList(PlayerBase player)
	{
		if (null == m_PlayerList)
		{
			m_PlayerList = new List<PlayerBase>();
		}
		m_PlayerList.Add(player);
	}

	#endregion
}
