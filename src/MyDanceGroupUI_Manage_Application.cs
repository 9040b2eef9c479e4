using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Network.DanceGroup;

/// <summary>
/// The dance group's applications screen: pages of applicants (DanceApplyGrid), the page label,
/// and which applicants are marked accepted or refused, kept by role across the pages.
/// </summary>
public class MyDanceGroupUI_Manage_Application : MonoBehaviour
{
    [SerializeField]
    DanceApplyGrid m_ApplyGrid = null;

    [SerializeField]
    UILabel m_LabelPage = null;

    Dictionary<uint, bool> m_ItemMarkDic = new Dictionary<uint, bool>();

    /// <summary>
    /// Role of an applicant to true when accepted, false when refused; an applicant not in it is
    /// not decided yet.
    /// </summary>
    public Dictionary<uint, bool> ItemMarkDic
    {
        get { return m_ItemMarkDic; }
    }

    /// <summary>
    /// Shows the applicants from the first page; the marks of the last list are dropped. The grid
    /// is first built with two cells that take turns showing the pages.
    /// </summary>
    public void ShowApplyList(List<ApplyMemberInfo> applicants)
    {
        m_ItemMarkDic.Clear();
        if (m_ApplyGrid != null)
        {
            m_ApplyGrid.DanceUseCases.SetDataSource(applicants);
            m_ApplyGrid.ShowGrid(2);
        }
    }

    public void MarkApply(uint roleID, bool isAgree)
    {
        m_ItemMarkDic[roleID] = isAgree;
    }

    /// <summary>
    /// "current/total"; an empty list still shows one page.
    /// </summary>
    public void ShowPageLabel(int curPage, int pageCount)
    {
        if (m_LabelPage != null)
        {
            m_LabelPage.text = curPage + "/" + (pageCount > 0 ? pageCount : 1);
        }
    }
}
