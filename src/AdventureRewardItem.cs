/*
 * Displays one level's row in the reward list: a normal reward with one icon and a senior reward
 * with up to two icons, each with its own claim button. InitItem stores the level's
 * AdventureRewardInfo and SetItemCtrl links the row to AdventureRewardControl. RefreshItem then
 * fills icons and labels, puts the buttons in their default state, registers the row by level and
 * hides it until the control's window shows it. SetBtnState later applies the server's claim
 * states. A claim click sends the request and leaves the reward to display in
 * AdventureData.CurShowReward for the control's reply handler.
 */
using LoveDance.Client.Network.Adventure;
using UnityEngine;
using LoveDance.Client.Logic.Adventure;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Network;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Reward;


public class AdventureRewardItem : DragablePanelItemBase
{
	[SerializeField]
	private GlobUI_GoodsItemEx m_NormalRewardItem = null;
	[SerializeField]
	private GlobUI_GoodsItemEx[] m_SeniorRewardItemArr = null;
	[SerializeField]
	private UICheckboxExtern m_NormalCheckbox = null;
	[SerializeField]
	private UICheckboxExtern m_SeniorCheckbox = null;
	[SerializeField]
	private UILabel m_LevelLbl = null;
	[SerializeField]
	private UIImageButton m_NormalGetBtn = null;
	[SerializeField]
	private UILabel m_NormalGetLbl = null;
	[SerializeField]
	private UIImageButton m_SeniorGetBtn = null;
	[SerializeField]
	private UILabel m_SeniorGetLbl = null;
	
	/// <summary>
	/// Set in SetItemCtrl; used to register the row and to build the reward display when a claim is
	/// made.
	/// </summary>
	private AdventureRewardControl m_Control = null;
	private AdventureRewardInfo m_RewardInfo = null;

	
	/// <summary>
	/// Rewards cached by RefreshInfo so that RefreshIcon can apply them again. Each stays null when
	/// its slot has nothing to show.
	/// </summary>
	private object m_NormalItem;
	private object m_SeniorItem_0;
	private object m_SeniorItem_1;

	/// <summary>
	/// Reads m_RewardInfo, so InitItem must have received an AdventureRewardInfo first. AddDic uses
	/// this value as the dictionary key.
	/// </summary>
	public int Level
	{
		get
		{
			return m_RewardInfo.m_nLevel;
		}
	}

	public override void InitItem(object data)
	{
		base.InitItem(data);
		// Any other data type leaves m_RewardInfo null, and RefreshItem then does nothing.
		m_RewardInfo = data as AdventureRewardInfo;
	}

	public override void RefreshItem()
	{
		if (m_RewardInfo != null)
		{
			RefreshInfo();
			UIUtils.LabelShow(m_LevelLbl, m_RewardInfo.m_nLevel + "级");

			//按钮默认不可用
			SetDefaultBtnState();

			if (m_Control != null)
			{
				m_Control.AddDic(this);
			}

			// Rows start hidden; AdventureRewardControl activates only the ones inside its
			// thirty-level window.
			UIUtils.SetActive<AdventureRewardItem>(this, false);
		}
	}

	/// <summary>
	/// Called when the control activates the row, and sets up each icon again from its cached
	/// reward.
	/// </summary>
	public void RefreshIcon()
	{
		if (m_NormalItem != null)
		{
			m_NormalRewardItem.InitGlobItem(m_NormalItem);
		}
		if (m_SeniorItem_0 != null)
		{
			m_SeniorRewardItemArr[0].InitGlobItem(m_SeniorItem_0);
		}
		if (m_SeniorItem_1 != null)
		{
			m_SeniorRewardItemArr[1].InitGlobItem(m_SeniorItem_1);
		}
	}

	//除了按钮的显示状态外，其他信息的显示
	void RefreshInfo()
	{
		// A null parameter or list leaves the normal widgets unchanged; an empty list hides the
		// button and the icon.
		if (m_RewardInfo.m_NormalParam != null && m_RewardInfo.m_NormalParam.Rewards != null)
		{
			if (m_RewardInfo.m_NormalParam.Rewards.Count == 0)
			{
				UIUtils.SetActive<UIImageButton>(m_NormalGetBtn, false);
				UIUtils.SetActive<GlobUI_GoodsItemEx>(m_NormalRewardItem, false);
			}
			else
			{
				UIUtils.SetActive<UIImageButton>(m_NormalGetBtn, true);
				UIUtils.SetActive<GlobUI_GoodsItemEx>(m_NormalRewardItem, true);
				
				m_NormalRewardItem.InitGlobItem(m_RewardInfo.m_NormalParam.Rewards[0]);
				m_NormalItem = m_RewardInfo.m_NormalParam.Rewards[0];
			}
		}
		if (m_RewardInfo.m_SeniorParam != null && m_RewardInfo.m_SeniorParam.Rewards != null)
		{
			if (m_RewardInfo.m_SeniorParam.Rewards.Count == 0)
			{
				UIUtils.SetActive<UIImageButton>(m_SeniorGetBtn, false);
				UIUtils.SetActive<GlobUI_GoodsItemEx>(m_SeniorRewardItemArr[0], false);
				UIUtils.SetActive<GlobUI_GoodsItemEx>(m_SeniorRewardItemArr[1], false);
			}
			else
			{
				UIUtils.SetActive<UIImageButton>(m_SeniorGetBtn, true);

				// One senior reward shows only the first slot, and two fill both slots; other
				// counts leave the icons as they were.
				if (m_RewardInfo.m_SeniorParam.Rewards.Count == 1)
				{
					UIUtils.SetActive<GlobUI_GoodsItemEx>(m_SeniorRewardItemArr[0], true);
					UIUtils.SetActive<GlobUI_GoodsItemEx>(m_SeniorRewardItemArr[1], false);
				
					m_SeniorRewardItemArr[0].InitGlobItem(m_RewardInfo.m_SeniorParam.Rewards[0]);
					m_SeniorItem_0 = m_RewardInfo.m_SeniorParam.Rewards[0];
				}
				else if (m_RewardInfo.m_SeniorParam.Rewards.Count == 2)
				{
					UIUtils.SetActive<GlobUI_GoodsItemEx>(m_SeniorRewardItemArr[0], true);
					UIUtils.SetActive<GlobUI_GoodsItemEx>(m_SeniorRewardItemArr[1], true);
				
					// The loop runs over the array length, so m_SeniorRewardItemArr must not hold
					// more slots than the two rewards.
					for (int i = 0; i < m_SeniorRewardItemArr.Length; i++)
					{
						m_SeniorRewardItemArr[i].InitGlobItem(m_RewardInfo.m_SeniorParam.Rewards[i]);
					}
					m_SeniorItem_0 = m_RewardInfo.m_SeniorParam.Rewards[0];
					m_SeniorItem_1 = m_RewardInfo.m_SeniorParam.Rewards[1];
				}
			}
		}
	}

	//设置按钮默认状态
	void SetDefaultBtnState()
	{
		UIUtils.SetButtonEnable(m_NormalGetBtn, false);
		UIUtils.LabelShow(m_NormalGetLbl, "领取");

		UIUtils.SetButtonEnable(m_SeniorGetBtn, false);
		// Players whose suit type is Normal get a separate senior label instead of the claim
		// label.
		if ((byte)AdventureData.m_PlayerInfo.m_nSuitType == (byte)SuitType.Normal)
		{
			UIUtils.LabelShow(m_SeniorGetLbl, "未解锁");
		}
		else
		{
			UIUtils.LabelShow(m_SeniorGetLbl, "领取");
		}
	}

	//由外面调用，只负责设置选中后的属性
	public void SetBtnState(RoleAdventureReward info)
	{
		// Only NeedGet enables a button. AlreadyGet disables it with a different label, and other
		// state values leave it as it is. The senior track stays disabled for the Normal suit type
		// whatever its state.
		if (info != null)
		{
			if (info.m_nNormalRewardState == AdventureRewardState.NotReach)
			{
				UIUtils.SetButtonEnable(m_NormalGetBtn, false);
				UIUtils.LabelShow(m_NormalGetLbl, "领取");
			}
			else if (info.m_nNormalRewardState == AdventureRewardState.NeedGet)
			{
				UIUtils.SetButtonEnable(m_NormalGetBtn, true);
				UIUtils.LabelShow(m_NormalGetLbl, "领取");
			}
			else if (info.m_nNormalRewardState == AdventureRewardState.AlreadyGet)
			{
				UIUtils.SetButtonEnable(m_NormalGetBtn, false);
				UIUtils.LabelShow(m_NormalGetLbl, "已领取");
			}
			
			if ((byte)AdventureData.m_PlayerInfo.m_nSuitType == (byte)SuitType.Normal)
			{
				UIUtils.SetButtonEnable(m_SeniorGetBtn, false);
				UIUtils.LabelShow(m_SeniorGetLbl, "未解锁");
			}
			else
			{
				if (info.m_nSeniorRewardState == AdventureRewardState.NotReach)
				{
					UIUtils.SetButtonEnable(m_SeniorGetBtn, false);
					UIUtils.LabelShow(m_SeniorGetLbl, "领取");
				}
				else if (info.m_nSeniorRewardState == AdventureRewardState.NeedGet)
				{
					UIUtils.SetButtonEnable(m_SeniorGetBtn, true);
					UIUtils.LabelShow(m_SeniorGetLbl, "领取");
				}
				else if (info.m_nSeniorRewardState == AdventureRewardState.AlreadyGet)
				{
					UIUtils.SetButtonEnable(m_SeniorGetBtn, false);
					UIUtils.LabelShow(m_SeniorGetLbl, "已领取");
				}
			}
		}
	}

	public override void SetItemCtrl(object ctrl, UISimpleGrid grid)
	{
		m_Control = ctrl as AdventureRewardControl;

		// Both checkboxes use the grid as their radio root, so a selection is exclusive across all
		// rows of that grid. They are then cleared so the row starts unselected.
		m_NormalCheckbox.radioButtonRoot = grid.transform;
		m_SeniorCheckbox.radioButtonRoot = grid.transform;

		if (m_NormalCheckbox.isChecked)
		{
			m_NormalCheckbox.isChecked = false;
		}
		if (m_SeniorCheckbox.isChecked)
		{
			m_SeniorCheckbox.isChecked = false;
		}
	}

	//NormalGetBtn的点击效果
	void OnClickGetNormalReward()
	{
		// The claim is sent first, then the display data for this track is stored.
		// AdventureRewardControl.OnGetLevelRewardRes shows it and clears it when the reply
		// succeeds.
		RequestGetLevelReward(AdventureRewardType.Normal);
		AdventureData.CurShowReward =  m_Control.GetShowRewardData(m_RewardInfo.m_NormalParam);
	}
	//SeniorGetBtn的点击效果
	void OnClickGetSeniorReward()
	{
		RequestGetLevelReward(AdventureRewardType.Senior);
		AdventureData.CurShowReward = m_Control.GetShowRewardData(m_RewardInfo.m_SeniorParam);
	}

	/// <summary>
	/// The server is told the level and the track, normal or senior, to claim.
	/// </summary>
	void RequestGetLevelReward(AdventureRewardType type)
	{
		GameMsg_C2S_Adventure_RequestGetLevelReward msg = new GameMsg_C2S_Adventure_RequestGetLevelReward();
		msg.m_nLevel = m_RewardInfo.m_nLevel;
		msg.m_nRewardType = type;
		NetworkMgr.SendMsg(msg);
	}

}
