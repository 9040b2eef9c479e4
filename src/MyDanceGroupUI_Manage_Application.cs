using System.Collections.Generic;
using UnityEngine;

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
