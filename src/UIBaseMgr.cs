using System.Collections.Generic;
using LoveDance.Client.Common;

/// <summary>
/// The parts of one UIWndEx window. A window adds its manager while it is enabled and removes it
/// when it is disabled, so the list holds the managers of the enabled windows.
/// </summary>
public class UIBaseMgr
{
    private static List<UIBaseMgr> s_AllMgr = new List<UIBaseMgr>();

    private UIFlag m_UIID;
    private UIBaseCreate[] m_AllBehaviors;

    public UIBaseMgr(UIFlag uiID, UIBaseCreate[] allBehaviors)
    {
        m_UIID = uiID;
        m_AllBehaviors = allBehaviors;
    }

    public static void AddMgr(UIBaseMgr mgr)
    {
        if (mgr != null && !s_AllMgr.Contains(mgr))
        {
            s_AllMgr.Add(mgr);
        }
    }

    public static void RemoveMgr(UIBaseMgr mgr)
    {
        s_AllMgr.Remove(mgr);
    }
}
