/*
 * Draws one reward cell in an overlapped preview list. InitItem stores a PreviewInfo and
 * RefreshItem draws it, either as an item reward picked by the player's gender or as a diamond,
 * bound diamond or gold amount. SetOverlappedItemCtrl must run before any refresh, because it
 * supplies the controller, the gender flag and the radio group root that RefreshItem reads. The
 * checkbox switches between the show and view objects, and the preview button hands the current
 * item to the controller.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Network;
using LoveDance.Client.Network.LuckyToFlip;

public class LuckyToFlip_PreviewItem : OverlappedItemBase
{
  [SerializeField]
  GlobUI_GoodsItem m_GoodsItem;
  [SerializeField]
  GameObject m_ShowGo;
  [SerializeField]
  GameObject m_ViewGo;
  [SerializeField]
  UICheckboxExtern m_CheckboxExtern;
  [SerializeField]
  GameObject m_DetailBtn;
  [SerializeField]
  GameObject m_PreviewBtn;
  [SerializeField]
  Vector3 m_ItemDetailPos = Vector3.zero;
  [SerializeField]
  Vector3 m_EquipDetailPos = Vector3.zero;

  PreviewInfo m_PreviewInfo;
  CItemInfo m_ItemInfo;

  LuckyToFlip_Control m_LuckyCtrl;
  bool m_IsMale;
  Transform m_Parent;

  void OnClickPreview()
  {
    if (m_LuckyCtrl != null)
    {
      // The item is wrapped in a one-element array because the controller's preview call takes a
      // list of items.
      m_LuckyCtrl.OnClickShowPreview(new CItemInfo[] { m_ItemInfo });
    }
  }

  void OnActivate(bool isChecked)
  {
    UIUtils.SetActive(m_ShowGo, !isChecked);
    UIUtils.SetActive(m_ViewGo, isChecked);
  }

  #region implement OverlappedItemBase
  public override void InitItem(object data)
  {
    m_PreviewInfo = data as PreviewInfo;
    RefreshItem();
  }

  public override void RefreshItem()
  {
    UIUtils.SetActive(m_ShowGo, true);
    UIUtils.SetActive(m_ViewGo, false);
    // The radio root is detached while the box is unchecked without sending a message, then
    // attached to m_Parent again, so the reset affects only this box.
    if (m_CheckboxExtern != null)
    {
      m_CheckboxExtern.radioButtonRoot = null;
      m_CheckboxExtern.CheckedWithoutSendMsg = false;
      m_CheckboxExtern.radioButtonRoot = m_Parent;
    }
    UIUtils.SetActive(m_DetailBtn, true);
    // Only ITEM rewards carry an item id. The other money types show just an amount and have no
    // item to preview.
    if (m_PreviewInfo.m_MoneyType == Money_Type.ITEM) 
    {
      RewardItemElem reward = m_PreviewInfo.GetRewardItemElem(m_IsMale);
      if (reward != null)
      {
        uint itemId = reward.m_nItemID;
        m_GoodsItem.InitGlobItem(itemId, (uint)reward.m_nCount, (byte)reward.m_nMatune);
        m_ItemInfo = ItemDataMgr.GetByID(itemId);
        if (m_ItemInfo != null)
        {
          // Equipment gets the preview button and its own position for the detail button. Other
          // items hide the preview button and use the item position.
          if (m_ItemInfo.IsEquip())
          {
            m_DetailBtn.transform.localPosition = m_EquipDetailPos;
            UIUtils.SetActive(m_PreviewBtn, true);
          }
          else
          {
            m_DetailBtn.transform.localPosition = m_ItemDetailPos;
            UIUtils.SetActive(m_PreviewBtn, false);
          }
        }
      }
      else
      {
        Debug.LogError("The PreviewInfo.RewardItemElem can not be null!");
      }
    }
    else
    {
      // Clearing the item keeps OnClickPreview from sending a stale item left from an earlier
      // refresh.
      m_ItemInfo = null;
      UIUtils.SetActive(m_PreviewBtn, false);
      switch (m_PreviewInfo.m_MoneyType)
      {
        case Money_Type.MB:
          m_GoodsItem.InitGlobItem(ItemNumerical_Type.DIAMOND, (int)m_PreviewInfo.m_Money);
          break;
        case Money_Type.GoldCoin:
          m_GoodsItem.InitGlobItem(ItemNumerical_Type.GOLD, (int)m_PreviewInfo.m_Money);
          break;
        case Money_Type.MBbind:
          m_GoodsItem.InitGlobItem(ItemNumerical_Type.DIAMOND_BIND, (int)m_PreviewInfo.m_Money);
          break;
      }
    }
  }

  public override void DestroyItem() 
  {

  }

  public override void SetOverlappedItemCtrl(object ctrl,UISimpleGrid grid)
  {
    // ctrl must be an object array with at least three entries in this order: controller, boxed
    // bool male flag, parent transform. The casts throw if it is not.
    object[] objs = ctrl as object[];
    m_LuckyCtrl = objs[0] as LuckyToFlip_Control;
    m_IsMale = (bool)objs[1];
    m_Parent = (Transform)objs[2];
  }
	#endregion
}
