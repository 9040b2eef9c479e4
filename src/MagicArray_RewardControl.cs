using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Network;

/// <summary>
/// What a magic array call gave: the rewards, one goods slot each (slots past the rewards are
/// hidden), and the exchange item the call added; its back button returns to the array.
/// </summary>
public class MagicArray_RewardControl : MonoBehaviour
{
    [SerializeField]
    private GlobUI_GoodsItem[] m_RewardItems = null;
    [SerializeField]
    private UILabel m_ItemGotLabel = null;
    [SerializeField]
    private MagicArray_ControlWnd m_Wnd = null;

    public void InitReward(ushort index, uint itemType, ushort itemCount, List<RewardItemElem> rewards)
    {
        for (int i = 0; i < m_RewardItems.Length; i++)
        {
            bool shown = rewards != null && i < rewards.Count;
            UIUtils.SetActive(m_RewardItems[i], shown);
            if (shown)
            {
                m_RewardItems[i].InitGlobItem(rewards[i]);
            }
        }

        CItemInfo item = ItemDataMgr.GetByID(itemType);
        UIUtils.LabelShow(m_ItemGotLabel, item != null && itemCount > 0 ? item.m_strName + " x" + itemCount : string.Empty);
    }

    public void ClearReward()
    {
        for (int i = 0; i < m_RewardItems.Length; i++)
        {
            UIUtils.SetActive(m_RewardItems[i], false);
        }
        UIUtils.LabelShow(m_ItemGotLabel, string.Empty);
    }

    void OnClickBackBtn()
    {
        ClearReward();
        gameObject.SetActive(false);
        if (m_Wnd != null)
        {
            m_Wnd.ShowMainUI();
        }
    }
}
