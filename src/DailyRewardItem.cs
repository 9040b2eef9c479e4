using System.Collections.Generic;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Medal;
using LoveDance.Client.Logic.Medal;
using LoveDance.Client.Logic.Loading;
using UnityEngine;
/// <summary>
/// One reward tile in the quest's overlapped reward grid. It shows a numerical, item, card frame or
/// medal reward and is registered with the MiShu reward item cache.
/// </summary>
public class DailyRewardItem : OverlappedItemBase, MiShuUI_Control.RewardItemCache
{
    #region UI_Define

    /// <summary>
    /// The reward item
    /// </summary>
    [SerializeField]
    GlobUI_GoodsItem m_GlobItem = null;

    /// <summary>
    /// The medal item
    /// </summary>
    [SerializeField]
    MedalUI_MedalEquipItem m_MedalItem = null;

    /// <summary>
    /// The IsVIP mask
    /// </summary>
    [SerializeField]
    GameObject m_IsVip = null;

    /// <summary>
    /// The icon.
    /// </summary>
    [SerializeField]
    UITexture m_Icon = null;
    /// <summary>
    /// the equip show control
    /// </summary>
    [SerializeField]
    DragablePanelItemShow m_DragPanelItemShow = null;

    /// <summary>
    /// The loading
    /// </summary>
    [SerializeField]
    GameObject m_Loadinging = null;

    /// <summary>
    /// The button message.
    /// </summary>
    [SerializeField]
    UIButtonMessage m_ButtonMessage;

    /// <summary>
    /// The medal icon.
    /// </summary>
    [SerializeField]
    MedalGlodIcon m_MedalIcon;

    /// <summary>
    /// The button area.
    /// </summary>
    [SerializeField]
    GameObject m_ButtonArea;

    /// <summary>
    /// The item area.
    /// </summary>
    [SerializeField]
    GameObject m_ItemArea;

    #endregion UI Define

    #region Logic Members

    /// <summary>
    /// The m_ item data
    /// </summary>
    DailyQuestItem m_MainCtrl = null;
    /// <summary>
    /// The m_ quest n info.
    /// </summary>
    CQuestNumerical m_NumericalInfo = null;
    /// <summary>
    /// The m_ quest item info.
    /// </summary>
    CQuestItem m_ItemInfo = null;
    /// <summary>
    /// The m_ medal item info.
    /// </summary>
    QuestMedalItem m_MedalItemInfo = null;
    /// <summary>
    /// The m_ card frame item info.
    /// </summary>
    QuestCardFrameItem m_CardFrameItemInfo = null;
    /// <summary>
    /// The m_ list Ds.
    /// </summary>
    List<int> m_listIDs = null;
    /// <summary>
    /// The m_ item info arr.
    /// </summary>
    CItemInfo[] m_ItemInfoArr = null;

    /// <summary>
    /// Gets the item info arr.
    /// </summary>
    /// <value>The item info arr.</value>
    CItemInfo[] ItemInfoArr
    {
        get
        {
            if (m_ItemInfoArr == null)
            {
                // The array is built lazily and stays null for anything that is not an item
                // reward, so it is rebuilt on each access until it holds a value.
                m_ItemInfoArr = GetInfo();
            }
            return m_ItemInfoArr;
        }
        set { m_ItemInfoArr = value; }
    }
    /// <summary>
    /// Switchs the button.
    /// </summary>
    /// <param name="state">If set to <c>true</c> state.</param>
    public void SwitchButton(bool state)
    {
        UIUtils.SetActive(m_ButtonArea, state);
        UIUtils.SetActive(m_ItemArea, !state);
    }

    /// <summary>
    /// Inits the item.
    /// </summary>
    /// <param name="data">Data.</param>
    public override void InitItem(object data)
    {
        m_NumericalInfo = data as CQuestNumerical;
        m_ItemInfo = data as CQuestItem;
        m_MedalItemInfo = data as QuestMedalItem;
        m_CardFrameItemInfo = data as QuestCardFrameItem;

        // Clears the cached item lookup so the next access reflects the new data.
        ItemInfoArr = null;

        RefreshItem();
    }
    /// <summary>
    /// Refreshs the item.
    /// </summary>
    public override void RefreshItem()
    {
        SwitchButton(false);
        UIUtils.SetActive(m_Icon, true);
        UIUtils.SetActive(m_Loadinging, false);
        UIUtils.SetButtonMessageTarget(m_ButtonMessage, m_GlobItem);
        if (m_GlobItem != null)
        {
            m_GlobItem.ResetState();
            // When several data types would match, the order of these checks sets which one is
            // shown: numerical, then item, then card frame, then medal.
            if (m_NumericalInfo != null)
            {
                m_GlobItem.InitGlobItem(m_NumericalInfo);
                m_GlobItem.IsVipReward = m_NumericalInfo.m_IsVIP;
            }
            else if (m_ItemInfo != null)
            {
                m_GlobItem.InitGlobItem(m_ItemInfo.ItemID, (uint)m_ItemInfo.QuantityRequired, m_ItemInfo.ValidTime);
                m_GlobItem.IsVipReward = m_ItemInfo.m_IsVIP;
            }
            else if (m_CardFrameItemInfo != null)
            {
                m_GlobItem.InitGlobItem((object)m_CardFrameItemInfo);
                m_GlobItem.IsVipReward = m_CardFrameItemInfo.m_IsVIP;
            }
            else if (m_MedalItemInfo != null)
            {
                UIUtils.SetActive(m_Icon, false);

                MedalInfo info = LoveDance.Client.Logic.Medal.MedalData.GetMedalInfo(m_MedalItemInfo.m_MedalId);
                if (info == null)
                {
                    if (m_MainCtrl != null && m_MainCtrl.MiShuCtrl != null)
                    {
                        // The callback registered here fills the medal once the server returns its
                        // info. A medal id already waiting gets this tile's callback as well.
                        if (m_MainCtrl.MiShuCtrl.MedalCallBackDic.ContainsKey(m_MedalItemInfo.m_MedalId))
                        {
                            m_MainCtrl.MiShuCtrl.MedalCallBackDic[m_MedalItemInfo.m_MedalId] += InitMedalItem;
                        }
                        else
                        {
                            m_MainCtrl.MiShuCtrl.MedalCallBackDic.Add(m_MedalItemInfo.m_MedalId, InitMedalItem);
                        }
                    }

                    if (m_listIDs == null)
                    {
                        m_listIDs = new List<int>();
                    }
                    m_listIDs.Clear();
                    m_listIDs.Add(m_MedalItemInfo.m_MedalId);
                    NetworkMgr.SendMsg(new GameMsg_C2S_GetMedalInfo()
                    {
                        m_ListIDs = m_listIDs
                    });
                    // Starts waiting for the reply to the medal info request sent just above.
                    MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_GetMedalInfoRet);
                }
                else
                {
                    InitMedalItem(info);
                }
                // m_MedalItem is used here without a null check.
                m_MedalItem.IsVipReward = m_MedalItemInfo.m_IsVIP;

                UIUtils.SetButtonMessageTarget(m_ButtonMessage, m_MedalIcon);
            }
        }
        if (m_MainCtrl != null)
        {
            // MiShuCtrl is dereferenced without a null check.
            InitDragPanelShow(m_MainCtrl.MiShuCtrl.TL, m_MainCtrl.MiShuCtrl.BR);
        }
    }

    /// <summary>
    /// Inits the medal item.
    /// </summary>
    /// <param name="gtInfo">Gt info.</param>
    void InitMedalItem(MedalInfo gtInfo)
    {
        if (m_MedalItem != null)
        {
            m_MedalItem.InitEquipItem(gtInfo);
        }
    }

    /// <summary>
    /// Inits the drag panel show.
    /// </summary>
    public void InitDragPanelShow(Transform dockTL, Transform dockBR)
    {
        if (m_DragPanelItemShow)
        {
            m_DragPanelItemShow.InitItem(dockTL, dockBR);
        }
    }

    /// <summary>
    /// Ons the hide item.
    /// </summary>
    public override void OnHideItem()
    {

    }

    /// <summary>
    /// Destroys the item.
    /// </summary>
    public override void DestroyItem()
    {

    }

    /// <summary>
    /// Sets the overlapped item control.
    /// </summary>
    /// <param name="ctrl">Control.</param>
    /// <param name="grid">Grid.</param>
    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_MainCtrl = ctrl as DailyQuestItem;
    }

    /// <summary>
    /// Clears the data.
    /// </summary>
    public void ClearData()
    {
        // The card frame info is left set here.
        m_NumericalInfo = null;
        m_ItemInfo = null;
        m_MedalItemInfo = null;
        ItemInfoArr = null;
    }
    #endregion Logic Members

    #region Tools

    /// <summary>
    /// Gets the info.
    /// </summary>
    /// <returns>The info.</returns>
    CItemInfo[] GetInfo()
    {
        CItemInfo[] tempArr = null;
        if (m_ItemInfo == null) return tempArr;

        uint itemID = m_ItemInfo.ItemID;
        CItemInfo item = LoveDance.Client.Data.StaticData.ItemDataMgr.GetByID(itemID);
        if (item != null)
        {
            tempArr = new CItemInfo[1] { item };
        }
        return tempArr;
    }
    #endregion Tools

    #region Button Handler

    /// <summary>
    /// The button handler
    /// </summary>
    /// <param name="go">Go.</param>
    void OnClickItem(GameObject go)
    {
        // Nothing happens when the tile is not a resolvable item reward, because ItemInfoArr is then
        // null.
        CItemInfo info = ItemInfoArr != null ? ItemInfoArr[0] : null;
        if (info != null)
        {
            // For equipment, the shared control records this tile and the tile switches to its
            // action buttons. For other items, the goods item's own click handler runs.
            if (info.IsEquip())
            {
                if (m_MainCtrl != null)
                {
                    m_MainCtrl.SetButtonState(this);
                    SwitchButton(true);
                }
            }
            else
            {
                if (m_MainCtrl != null)
                {
                    m_MainCtrl.SetButtonState(this);
                    m_GlobItem.SendMessage("OnClickEvent");
                }
            }
        }
    }

    void OnClickPreview(GameObject go)
    {
        if (m_MainCtrl != null && ItemInfoArr != null)
        {
            m_MainCtrl.OnClickPreview(ItemInfoArr);
        }
    }
    #endregion Button Handler
}
