/*
 * Holds the selection state of the open reward box: the chosen item indices, whether each group
 * has reached its choose limit, and the checkbox controllers to reset on close. Init drops all
 * three, and each is created lazily on its first add. As a result, ChooseIndexList stays null
 * until some checkbox changes state.
 */
using LoveDance.Client.Common;
using System.Collections.Generic;
using UnityEngine;

public class OptionalRewardUI_Mgr : MonoBehaviour
{
    private List<uint> m_ChooseIndexList;
    public List<uint> ChooseIndexList { get { return m_ChooseIndexList; } }

    private Dictionary<int, bool> m_GroupChooseDic;
    public bool IsAllGroupFull
    {
        get
        {
            // True only when every registered group is full; with no groups registered it is also
            // true.
            foreach(bool state in m_GroupChooseDic.Values)
            {
                if(!state)
                {
                    return false;
                }
            }
            return true;
        }
    }

    private List<GlobUI_CheckBoxCtrl> m_CheckBoxCtrlList;

    public void Init()
    {
        m_ChooseIndexList = null;
        m_GroupChooseDic = null;
        m_CheckBoxCtrlList = null;
    }

    public void RefreshChooseIndex(uint index, bool state)
    {
        if(m_ChooseIndexList == null)
        {
            m_ChooseIndexList = new List<uint>();
        }
        // Adding an index that is already present or removing one that is absent does nothing, so
        // the list never holds duplicates.
        if(state && !m_ChooseIndexList.Contains(index))
        {
            m_ChooseIndexList.Add(index);
        }
        else if(!state && m_ChooseIndexList.Contains(index))
        {
            m_ChooseIndexList.Remove(index);
        }        
    }

    public void AddGroupChooseDic(int groupID)
    {
        if(m_GroupChooseDic == null)
        {
            m_GroupChooseDic = new Dictionary<int, bool>();
        }
        // New groups start as not full; a repeated ID keeps its current state.
        if(!m_GroupChooseDic.ContainsKey(groupID))
        {
            m_GroupChooseDic.Add(groupID, false);
        }
    }

    public void AddCheckBoxList(GlobUI_CheckBoxCtrl checkBoxCtrl)
    {
        if(m_CheckBoxCtrlList == null)
        {
            m_CheckBoxCtrlList = new List<GlobUI_CheckBoxCtrl>();
        }
        if (!m_CheckBoxCtrlList.Contains(checkBoxCtrl))
        {
            m_CheckBoxCtrlList.Add(checkBoxCtrl);
        }
    }

    public void InitAllCheckBoxCtrl()
    {
        if (m_CheckBoxCtrlList != null)
        {
            for (int i = 0; i < m_CheckBoxCtrlList.Count; i++)
            {
                if(m_CheckBoxCtrlList[i] != null)
                {
                    m_CheckBoxCtrlList[i].InitAllCheckBox();
                }
            }
        }
    }

    public void RefreshGroupChoose(int groupID, bool state)
    {
        // Reports for groups not registered since the last Init are ignored.
        if(m_GroupChooseDic != null && m_GroupChooseDic.ContainsKey(groupID))
        {
            m_GroupChooseDic[groupID] = state;
        }
    }
}
