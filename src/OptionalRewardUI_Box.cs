/*
 * Window for opening an optional reward box, in which the player picks rewards from several groups
 * before opening it. Showing the window clears the shared manager and builds one pooled group row
 * per group in the box info, stacked downward by each row's line count. Each group registers its
 * ID and checkbox controller with the manager. Confirm checks that every group is full and, after
 * a yes/no prompt, sends the box ID with the chosen indices; a success reply resets all
 * checkboxes, releases the rows and closes the window. Preview and choice events from groups and
 * items pass through this window to the preview control and the manager.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network.OptionalBox;
using System.Collections.Generic;
using UnityEngine;

public class OptionalRewardUI_Box : UIWnd
{
    /// <summary>
    /// Vertical space per line of items between group rows.
    /// </summary>
    public float height = 165;
    /// <summary>
    /// Items per line, used to work out how many lines a group row takes.
    /// </summary>
    public int maxPerLine = 6;

    [SerializeField]
    private GameObject m_GroupPrefab;
    [SerializeField]
    private Transform m_Parent;
    [SerializeField]
    private Transform m_CheckboxRoot;
    [SerializeField]
    private UIDraggablePanel m_DraggablePanel;
    [SerializeField]
    private GlobUI_PreviewControl m_PreviewControl;
    [SerializeField]
    private OptionalRewardUI_Mgr m_OptionalUI_Mgr;
    [SerializeField]
    private UILabel m_BoxNameLabel;

    /// <summary>
    /// Built on first show and reused afterwards; ResetCache releases all rows before each rebuild.
    /// </summary>
    private ItemCache<OptionalRewardUI_Group> m_ItemCache;
    /// <summary>
    /// Kept for the open request that is sent after confirmation.
    /// </summary>
    private uint m_BoxID;

    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_optional_box;
        }
    }

    protected override void Awake()
    {
        base.Awake();
    }

    void Start ()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_OpenOptionalBoxRes, OnGetOpenOptionalBoxRes);
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);

        if (wndData != null && wndData.ExData != null)
        {
            if (m_OptionalUI_Mgr != null)
            {
                // Clears the choices, group states and checkbox controllers left from the last box
                // before the new one is built.
                m_OptionalUI_Mgr.Init();
            }

            // A payload that is not an OptionalBoxSendInfo becomes null here.
            OptionalBoxSendInfo sendInfo = wndData.ExData as OptionalBoxSendInfo;
            InitOptionalRewardBox(sendInfo);
        }
    }

    public override void OnHideWnd()
    {
        if (m_OptionalUI_Mgr != null)
        {
            m_OptionalUI_Mgr.Init();
        }

        base.OnHideWnd();
    }

    public override void OnRefreshWnd()
    {
        base.OnRefreshWnd();
    }

    public void OnClickPreview(CItemInfo info)
    {
        if (m_PreviewControl != null)
        {
            m_PreviewControl.OnClickPreview(info);
        }
    }

    public void RefreshGroupChoose(int groupID, bool state)
    {
        if (m_OptionalUI_Mgr != null)
        {
            m_OptionalUI_Mgr.RefreshGroupChoose(groupID, state);
        }
    }

    public void RefreshChooseIndex(uint index, bool state)
    {
        if (m_OptionalUI_Mgr != null)
        {
            m_OptionalUI_Mgr.RefreshChooseIndex(index, state);
        }
    }


    private void InitOptionalRewardBox(OptionalBoxSendInfo boxInfo)
    {
        float time = Time.realtimeSinceStartup;
        if (m_ItemCache == null)
        {
            m_ItemCache = new ItemCache<OptionalRewardUI_Group>(m_GroupPrefab, m_Parent);
        }
        // Rows from the previous box are released before the null check, so a null box leaves the
        // window empty.
        m_ItemCache.ResetCache();

        if(boxInfo == null)
        { return; }

        UIUtils.LabelShow(m_BoxNameLabel, SystemTips.GetTipsContent("OptionalReward_BoxName", ItemDataMgr.GetItemName(boxInfo.m_nBoxID)));
        m_BoxID = boxInfo.m_nBoxID;     
        List<OptionalRewardGroup> groupList = boxInfo.m_OptionalBoxGroupList;             


        if(groupList == null || groupList.Count == 0 )
        { return;}

        OptionalRewardGroup rewardGroup = null;
        OptionalRewardUI_Group cachedItem = null;
        Vector3 posOffset = Vector3.zero;

        int lineCount = 0;
        GlobUI_CheckBoxCtrl checkBoxCtrl = null;
        for (int i = 0; i < groupList.Count; i++)
        {
            rewardGroup = groupList[i];            
            if(rewardGroup == null)
            { continue; }

            cachedItem = m_ItemCache.OccupyItem();

            if(cachedItem == null)
            { continue; }

            cachedItem.SetRewardLevItem(rewardGroup, this, m_CheckboxRoot);
            checkBoxCtrl = cachedItem.CheckBoxCtrl;

            // Rows are registered with the manager before they are positioned; with no manager
            // set, the loop moves on before placing the row.
            if(m_OptionalUI_Mgr == null)
            { continue; } 

            m_OptionalUI_Mgr.AddGroupChooseDic(rewardGroup.groupID);
            m_OptionalUI_Mgr.AddCheckBoxList(checkBoxCtrl);

            // Each row moves down by the line count of the row before it, so the first row stays
            // at the origin.
            posOffset -= Vector3.up * lineCount * height;
            // Example with maxPerLine 6: 6 items take 1 line, 7 take 7/6+1 = 2, and 12 take 12/6+1
            // = 3. With height 165, a 1-line first row puts the second row at -165.
            lineCount = rewardGroup.ItemCount > maxPerLine ? rewardGroup.ItemCount / maxPerLine + 1 : 1;
            UIUtils.SetLocalPersition(cachedItem.gameObject, posOffset);            
        }

        if (m_DraggablePanel != null)
        {
            m_DraggablePanel.ResetPosition();
        }
    }



    private void OnClickConfirm()
    {
        string content = null;
        if (m_OptionalUI_Mgr != null)
        {
            // The yes/no prompt appears only when every registered group reports full; otherwise
            // the player is told the choice is not enough.
            if (!m_OptionalUI_Mgr.IsAllGroupFull)
            {
                content = SystemTips.GetTipsContent("OptionalReward_ChooseNotEnough"); 
                TipsBoxMgr.ShowOKTipsBox(content);
            }
            else
            {
                content = SystemTips.GetTipsContent("OptionalReward_ChooseEnough");
                TipsBoxMgr.ShowYesNoTipsBox(content, OpenOptionalBox);   
            }
        }
    }

    private void OpenOptionalBox()
    {
        if (m_OptionalUI_Mgr != null)
        {
            RequestOpenOptionalBox(m_BoxID, m_OptionalUI_Mgr.ChooseIndexList);
        }
    }

    private void RequestOpenOptionalBox(uint itemID, List<uint> indexList)
    {
        NetworkMgr.SendMsg(new GameMsg_C2S_OpenOptionalBox() { m_nItemID = itemID, m_nIndexList = indexList });
        // Marks the client as waiting for the open reply.
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_OpenOptionalBoxRes);
    }

    private void OnGetOpenOptionalBoxRes(GameMsgBase msg)
    {
        GameMsg_S2C_OpenOptionalBoxRes resMsg = msg as GameMsg_S2C_OpenOptionalBoxRes;
        if (resMsg != null)
        {
            // Only a zero error closes the window; any other code leaves the choices in place.
            if (resMsg.m_nError == 0)
            {
                OnClickClose();
            }
        }
    }

    private void OnClickClose()
    {
        if (m_OptionalUI_Mgr != null)
        {
            m_OptionalUI_Mgr.InitAllCheckBoxCtrl();
        }
        // Releases all group rows back to the cache before the window closes.
        m_ItemCache.ResetCache();
        UIMgr.CloseUI(this);
    }
}
