/*
 * Shows the single-action pose list in the avatar window and switches it between the main player's
 * poses and the child's poses. Each SingleActionItem reads the handler given through
 * InitActionList and the overlapped grid. GetChildLevel supplies the level that items compare
 * against child poses. RefreshActionList fills the grid from PoseData only while the grid is
 * active, and the child and single checkbox handlers set m_IsChild before refreshing.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Pose;
using LoveDance.Client.Logic.Pose;
using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Child;


/// <summary>
/// 单人动作列表
/// </summary>
public class SingleActionList : MonoBehaviour
{
    #region UI控件
    [SerializeField]
    private OverlappedGrid m_ItemGrid;
    [SerializeField]
    private UIOverlappedGrid m_OverlappedGrid;
    //AvatarInfoWindow的单人动作栏箭头指示
    [SerializeField]
    private Transform m_TransArrow;
    //AvatarInfoWindow.公共的幼童、单人checkbox
    [SerializeField]
    private UICheckboxExtern m_DefaultCheckBox;
    #endregion

    #region 内部变量
    private bool m_HasInit = false;
    private bool m_IsChild = false;
    private ISingleActionHandler m_SingleActionHandler = null;
    #endregion

    #region Property
    public ISingleActionHandler SingleActionHandler
    {
        get { return m_SingleActionHandler; }
    }

    public UIOverlappedGrid Grid
    {
        get { return m_OverlappedGrid; }
    }

    /// <summary>
    /// Level of the currently brought-out child, or 0 when none is out, which leaves every child
    /// pose with a positive Count locked.
    /// </summary>
    public ushort GetChildLevel
    {
        get
        {
            ushort level = 0;
            if (ChildData.CurBringOutChildAttr != null)
            {
                level = ChildData.CurBringOutChildAttr.ChildLevel;
            }
            return level;
        }
    }
    #endregion

    //初始化窗口
    public void ReInit()
    {
        if (m_DefaultCheckBox != null)
        {
            // Resets the default checkbox through CheckedWithoutSendMsg and returns to the
            // player's poses; no refresh happens here.
            m_DefaultCheckBox.CheckedWithoutSendMsg = true;
        }
        m_IsChild = false;
    }

    /// <summary>
    /// 显示隐藏
    /// </summary>
    public void ShowPanel(bool isShow)
    {
        if (m_OverlappedGrid != null)
        {
            m_OverlappedGrid.gameObject.SetActive(isShow);
        }
    }

    public void SetArrowPos(Vector3 arrPos)
    {
        if (m_TransArrow != null)
        {
            m_TransArrow.localPosition = arrPos;
        }
    }

    /// <summary>
    /// 初始化单人动作列表逻辑，非UI上的显示
    /// </summary>
    public void InitActionList(ISingleActionHandler handler)
    {
        m_SingleActionHandler = handler;
    }

    public void RefreshActionList()
    {
        // A hidden grid is skipped, so a refresh made while hidden has to be repeated after
        // ShowPanel(true).
        if (m_OverlappedGrid != null && m_OverlappedGrid.isActiveAndEnabled)
        {
            List<PoseInfo> infoList = null;
            if (m_IsChild)
            {
                infoList = PoseData.GetChildPoseList();
            }
            else
            {
                infoList = PoseData.GetMainPlayerPoseList();
            }
            if (infoList != null)
            {
                // This list is passed along with the data; SingleActionItem casts its control
                // object to SingleActionList to get the grid, handler and child level.
                m_ItemGrid.RefreshGrid(infoList, this);
            }
        }
    }

    private void OnCheckChild(bool isChecked)
    {
        if (isChecked)
        {
            // Child poses need both the Child and ChildGrowUp functions on; otherwise the default
            // checkbox is checked again and a tip says the feature is not open.
            if (SystemManager.SysMgr.GetFunctionState(LoveDance.Client.Common.FunctionSwitch.Child) && SystemManager.SysMgr.GetFunctionState(LoveDance.Client.Common.FunctionSwitch.ChildGrowUp))
            {
                m_IsChild = true;
                RefreshActionList();
            }
            else
            {
                if (m_DefaultCheckBox != null)
                {
                    m_DefaultCheckBox.CheckedWithoutSendMsg = true;
                }
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("ChildUse_Not_Open"));
            }
            
        }
    }

    /// <summary>
    /// Unchecked events are ignored; only checking the box changes the mode.
    /// </summary>
    private void OnCheckSingle(bool isChecked)
    {
        if (isChecked)
        {
            m_IsChild = false;
            RefreshActionList();
        }
    }
}
