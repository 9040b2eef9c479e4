using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Network.DanceGroup;

/// <summary>
/// One applicant on an applications page: the name, and the accept and refuse buttons that mark
/// the applicant on the applications screen.
/// </summary>
public class MyDanceGroupUI_Manage_ApplyItem : DragpanelItem
{
    [SerializeField]
    UILabel m_LabelName = null;

    [SerializeField]
    GameObject m_BtnAccept = null;

    [SerializeField]
    GameObject m_BtnRefuse = null;

    [SerializeField]
    GameObject m_GoAccepted = null;

    MyDanceGroupUI_Manage_Application m_Application = null;
    ApplyMemberInfo m_ApplyInfo = null;

    public uint RoleID
    {
        get { return m_ApplyInfo != null ? m_ApplyInfo.m_nRoleID : 0; }
    }

    /// <summary>
    /// The first entry is the applications screen the item marks its applicant on.
    /// </summary>
    public void AttachData(List<object> data)
    {
        if (data != null && data.Count > 0)
        {
            m_Application = data[0] as MyDanceGroupUI_Manage_Application;
        }
        m_HasInit = true;
    }

    public void RefreshData(ApplyMemberInfo info)
    {
        m_ApplyInfo = info;
        if (m_LabelName != null)
        {
            m_LabelName.text = info != null ? info.m_strRoleName : string.Empty;
        }
    }

    /// <summary>
    /// An accepted applicant shows the accepted mark instead of the buttons.
    /// </summary>
    public void SetItemState(bool isAgree)
    {
        UIUtils.SetActive(m_GoAccepted, isAgree);
        UIUtils.SetActive(m_BtnAccept, !isAgree);
    }

    void OnClickAccept()
    {
        if (m_Application != null && m_ApplyInfo != null)
        {
            m_Application.MarkApply(m_ApplyInfo.m_nRoleID, true);
            SetItemState(true);
        }
    }

    void OnClickRefuse()
    {
        if (m_Application != null && m_ApplyInfo != null)
        {
            m_Application.MarkApply(m_ApplyInfo.m_nRoleID, false);
            SetItemState(false);
        }
    }
}
