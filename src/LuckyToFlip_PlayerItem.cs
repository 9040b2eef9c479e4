/*
 * Shows one line of a scrolling player list by looking up the item by type id and writing a label
 * from one of two serialized format strings. Data comes either straight through OnCreate or, when
 * a UIAutoMoveItem sits on the same object, through the init callback that Awake gives it.
 */
using UnityEngine;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Common;
using LoveDance.Client.Network.LuckyToFlip;

public class LuckyToFlip_PlayerItem : DragpanelItem
{
  [SerializeField]
  string m_EquipTipFormat;
  [SerializeField]
  string m_CoinTipFormat;
  [SerializeField]
  UILabel m_Tip;

  CItemInfo m_ItemInfo;
  Vector3 m_OriginPos = Vector3.zero;

  void Awake()
  {
    UIAutoMoveItem autoMove = GetComponent<UIAutoMoveItem>();
    if (autoMove != null)
    {
      autoMove.InitCB = delegate(object data)
      {
        LuckyToFlipPlayerInfo info = data as LuckyToFlipPlayerInfo;
        if (info != null)
        {
          OnCreate(info.m_strPlayerName, info.m_TypeId, info.m_Num);
        }
      };
    } 
  }

  public void OnCreate(string playername, uint typeId, uint num)
  {
    m_ItemInfo = ItemDataMgr.GetByID(typeId);
    if (m_ItemInfo != null &&
      m_Tip != null)
    {
      if (m_ItemInfo.IsEquip())
      {
        m_Tip.text = string.Format(m_EquipTipFormat, playername, m_ItemInfo.m_strName);
      }
      else
      {
        // The non-equipment format also gets the count as a third argument, so only that string
        // can use {2}.
        m_Tip.text = string.Format(m_CoinTipFormat, playername, m_ItemInfo.m_strName, num);
      }
    }
  }
}
