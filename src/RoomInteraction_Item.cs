/*
 * Grid cell for one room interaction action: it shows the action's icon, the item count it costs
 * and a new marker, and on click asks the player to confirm spending the items. Confirmation
 * checks the main player's held count, then either requests the action through the controller
 * handed over by the grid or offers to buy the item in the mall. The icon is loaded asynchronously
 * through IconLoader, and the loaded name is kept so it can be released on refresh or destroy.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Amusement;
using LoveDance.Client.Data.Tips;

public class RoomInteraction_Item : OverlappedItemBase
{
	[SerializeField] private UILabel m_LabelNum;
	[SerializeField] private UIOverlappedContents m_OverlappedContent;
	[SerializeField] private UITexture m_TextureIcon;
	[SerializeField] private Texture2D m_TextureDefault;
	[SerializeField] private GameObject m_ObjLoading;
	[SerializeField] private GameObject m_ObjNew;

	private CAmusementInteractionInfo m_AmusementInteractionInfo;
	private RoomUI_InteractionCtrl m_InteractionCtrl;
	private string m_LoadedName;

	public override void InitItem(object data)
	{
		m_AmusementInteractionInfo = data as CAmusementInteractionInfo;

		if(m_AmusementInteractionInfo != null)
		{
			FillData();
		}
	}

	public override void RefreshItem()
	{
		FillData();
	}

	public override void DestroyItem()
	{
		FreeResources();
	}

	public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
	{
		m_InteractionCtrl = ctrl as RoomUI_InteractionCtrl;
	}

	private void FillData()
	{
		if(m_AmusementInteractionInfo != null)
		{
			SetObjEnable(m_ObjNew, m_AmusementInteractionInfo.m_IsNew);

			if(m_LabelNum != null)
			{
				m_LabelNum.text = m_AmusementInteractionInfo.m_ItemReward.Count.ToString();
			}

			// The previous icon is released before a new load starts, so each refresh pairs one
			// release with the earlier load, even when the name is unchanged.
			if(!string.IsNullOrEmpty(m_LoadedName))
			{
				IconLoader.ReleaseTexture(m_LoadedName, LoadIconFinish);
			}

			m_LoadedName = m_AmusementInteractionInfo.m_strActionIcon;
			IconLoader.LoadTextureAsync(m_LoadedName, LoadIconFinish);
		}
	}

	private void LoadIconFinish(string name)
	{
		// A missing texture falls back to the default one, and in either case the loading object
		// is hidden.
		Texture icon = IconLoader.GetTexture(name);

		if(icon != null)
		{
			SetIcon(icon);
		}
		else
		{
			SetIcon(m_TextureDefault);
		}

		SetObjEnable(m_ObjLoading, false);
	}

	private void SetIcon(Texture textureName)
	{
		if(m_TextureIcon != null)
		{
			m_TextureIcon.mainTexture = textureName;
		}
	}

	private void SetObjEnable(GameObject go, bool isEnable)
	{
		if(go != null)
		{
			go.SetActive(isEnable);
		}
	}

	private void FreeResources()
	{
		SetIcon(m_TextureDefault);

		if(!string.IsNullOrEmpty(m_LoadedName))
		{
			IconLoader.ReleaseTexture(m_LoadedName, LoadIconFinish);
			// Clearing the name keeps a second call, or a later FillData, from releasing the same
			// texture again.
			m_LoadedName = null;
		}

		SetObjEnable(m_ObjLoading, false);
	}

	private void OnClickItemSelf()
	{
		// The first format argument is left null; the others are the action name, the required
		// count and the item name.
		string content = SystemTips.GetTipsContent("Amusement_NeedItemCount", new string[] { null, m_AmusementInteractionInfo.m_strName,
		                               m_AmusementInteractionInfo.m_ItemReward.Count.ToString(),
		                               ItemDataMgr.GetItemName(m_AmusementInteractionInfo.m_ItemReward.ItemId) });
		TipsBoxMgr.ShowYesNoTipsBox(content, IsEnough);
	}

	private void IsEnough()
	{
		PlayerBase player = CommonLogicData.MainPlayer;

		if(player != null)
		{
			uint haveCount = player.RoleItem.GetAllItemTotalCount(m_AmusementInteractionInfo.m_ItemReward.ItemId);

			// Offers a purchase when the required count exceeds the total held, for example
			// needing 3 with 2 held.
			if(m_AmusementInteractionInfo.m_ItemReward.Count > haveCount)
			{
				TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("Amusement_ItemNotEnough"), DoBuy);
			}
			else
			{
				m_InteractionCtrl.RequestChooseInteractAction((byte)m_AmusementInteractionInfo.ID);
			}
		}
	}

	private void DoBuy()
	{
		CartControl.CallMallCart(CartControl.CartType.ShopMall, new System.Collections.Generic.List<uint>(){m_AmusementInteractionInfo.m_ItemReward.ItemId});
	}
}
