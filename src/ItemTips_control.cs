/*
 * Shows an item tip window. It looks the item up by ID and shows either a plain panel or a
 * jump-path panel, choosing the jump-path panel when the item's animation string contains "j:".
 * When an entry is clicked, the window runs that entry's jump and keeps the jump's message
 * handler. It then passes every MSG_S2C_SyncMagicArrayConfig and
 * MSG_S2C_GetParcloseBriefInfoResult message to that handler until the handler returns true. Start
 * must run before any click, because it wires the jump-path panel's JumpAction and registers the
 * two message processors.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Network;
using System;
using UnityEngine;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.Mall;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Network.MagicArray;
using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Scene;
using LoveDance.Client.Logic.Child;

public class ItemTips_control : UIWnd
{
    [SerializeField]
    ItemTips_hasPath    m_itemHasPath;
    [SerializeField]
    ItemTips_normal     m_itemNormal;

    /// <summary>
    /// Handler from the most recently clicked jump. It is replaced by each new click and cleared
    /// once it reports a message handled.
    /// </summary>
    CallbackReturn<bool, GameMsgBase> m_OnJumpMsg = null;

    public override UIFlag UIID { get { return UIFlag.ui_itemtip; } }

    void Start()
    {
        if(null != m_itemHasPath)
        {
            m_itemHasPath.JumpAction = new Callback<ItemTips_jump>( JumpToTarget );
        }

        // Both message types go to the same dispatcher, so each jump handler checks the message
        // type itself and returns false for types it does not want.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncMagicArrayConfig, OnJumpMsg);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetParcloseBriefInfoResult, OnJumpMsg);
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        if (wndData != null && wndData.ExData != null)
        {
            InitUI(wndData.ExData as ItemTipsWndData);
        }
    }
	
    void OnJumpMsg(GameMsgBase Msg)
    {
        // A false result keeps the handler pending, so a later message can still reach it.
        if(null != m_OnJumpMsg && m_OnJumpMsg( Msg ))
        {
            m_OnJumpMsg = null ;
        }
    }

    //data是带物品ID的数据
    void InitUI(ItemTipsWndData data)
    {
        if (data != null)
        {
            CItemInfo itemInfo = ItemDataMgr.GetByID(data.m_itemID);
            if (itemInfo == null)
            {
                Debug.LogError("tip window iteminfo is null");
                return;
            }
            // Example: an m_strAnimation of "j:1|2#5" contains "j:", so the jump-path panel is
            // shown and the normal panel is hidden.
            bool enableJump = itemInfo != null && !string.IsNullOrEmpty(itemInfo.m_strAnimation)
                && itemInfo.m_strAnimation.IndexOf("j:") != -1;
#region 打开界面UI
            UIUtils.SetActive(m_itemHasPath, enableJump);
            UIUtils.SetActive(m_itemNormal, !enableJump);
            if (null != m_itemNormal && m_itemNormal.gameObject.activeSelf)
            {
                m_itemNormal.ItemInfo = itemInfo;
                m_itemNormal.RefreshUI();
            }
            if (null != m_itemHasPath && m_itemHasPath.gameObject.activeSelf)
            {
                m_itemHasPath.ItemInfo = itemInfo;
                // The previous-window flag and the close list are copied into every jump entry's
                // data as m_preWnd and m_hideWnd.
                m_itemHasPath.PreWnd = PreWndID;
                m_itemHasPath.CloseUIArray = data.m_closeUI;
                m_itemHasPath.RefreshUI();
            }
#endregion
        }
        else
        {
            Debug.LogError("ItemTips_control wnd ,param is error");
        }
    }

    void JumpToTarget(ItemTips_jump jump)
    {
        if(null != jump)
        {
            // The magic array and star mentor jumps return false for HideOnClick, so the tip stays
            // open while they wait for a server reply.
            if(jump.HideOnClick)   CloseUI();
            // The handler is stored before Jump() runs, so a reply to a request sent inside Jump
            // can reach it.
            m_OnJumpMsg = jump.OnMsgHandle;

            string tips = jump.Jump();
            if(!string.IsNullOrEmpty(tips))
            {
                // A non-empty result is a tips key, resolved through SystemTips and shown in an OK
                // box.
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent( tips ));
            }
        }
    }
    void OnClose()
    {
        CloseUI();
    }

    void CloseUI()
    {
        UIMgr.CloseUI(this);
    }
}

/// <summary>
/// m_itemID is looked up in ItemDataMgr. The windows in m_closeUI are hidden, if showing, before a
/// jump target opens.
/// </summary>
public class ItemTipsWndData
{
    public uint m_itemID = 0;
    public UIFlag[] m_closeUI ;
}
