/*
 * Keeps a static hand-off buffer of EqualizeInfo lists: PushEqualizeInfo appends and raises
 * HasEqualize, and PopEqualizeInfo returns everything gathered and clears both.
 */
using System.Collections.Generic;
using LoveDance.Client.Common.Helper;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network.Messages;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Reward;

public class RewardData
{
    public RewardData()
    {
    }
    private static List<EqualizeInfo> m_listEqualizeInfo = new List<EqualizeInfo>();
    private static bool m_hasEqualize = false;
    public static bool HasEqualize
    {
        get
        {
            return m_hasEqualize;
        }
    }

    public static void PushEqualizeInfo(List<EqualizeInfo> listInfo)
    {
        m_hasEqualize = true;

        // After a pop the stored list is null, so the next push keeps the caller's own list and
        // later pushes append into it.
        if (null == m_listEqualizeInfo) m_listEqualizeInfo = listInfo;
        else m_listEqualizeInfo.AddRange(listInfo);
    }

    public static List<EqualizeInfo> PopEqualizeInfo()
    {
        m_hasEqualize = false;
        // Before any push this returns the initial empty list, and after a pop with no push since,
        // null.
        List<EqualizeInfo> listInfo = null;
        if (m_listEqualizeInfo != null)
        {
            listInfo = m_listEqualizeInfo;
            m_listEqualizeInfo = null;
        }
        return listInfo;
    }
}
