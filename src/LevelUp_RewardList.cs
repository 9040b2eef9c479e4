/*
 * Fills a grid of pooled goods items with a level-up reward list: an optional money slot, an
 * optional coin slot, then one slot per reward entry. CreateRewardItems stores the data and
 * activates placeholder slots so the grid reaches its final size. ShowItems later refills the same
 * slots with real money, coin and item data, and GetHeight reports the height the list needs.
 * Slots are never destroyed: ResetItems hides them and rewinds the pool index, so CreateGoodsItem
 * hands them out again in order.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using System.Collections.Generic;
using LoveDance.Client.Network;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Logic.Tips;
using System;
using LoveDance.Client.Network.Couple;
using LoveDance.Client.Data.Tips;

public class LevelUp_RewardList : MonoBehaviour
{
    [SerializeField]
    private GlobUI_GoodsItem m_PreItem;
    [SerializeField]
    private UILabel m_txtTitle;
    [SerializeField]
    private UISimpleGrid m_Grid;
    [SerializeField]
    private bool m_isVIPLine;
    /// <summary>
    /// Number of visible slots; GetHeight derives the line count from it.
    /// </summary>
    private int m_nItemCount = 0;
    /// <summary>
    /// Next pool slot that CreateGoodsItem hands out; ResetItems sets it back to 0.
    /// </summary>
    private int m_nIndex = 0;

    private List<RewardItemElem> m_Rewards;

    private int m_nMoney;
    private int m_nMCoin;

    private List<GlobUI_GoodsItem> m_ListItems = new List<GlobUI_GoodsItem>();
    /// <summary>
    /// Stores the given list itself rather than a copy; a later ClearAll drops the reference
    /// without emptying the caller's list. A null list is logged and leaves only the money and coin slots.
    /// </summary>
    public void CreateRewardItems(List<RewardItemElem> listItems, int nMoney, int nMCoin, string strTitle)
    {
        // Hides the old slots and drops the old data before the new reward set is counted.
        ClearAll();

        m_Rewards = listItems;
        m_nMoney = nMoney;
        m_nMCoin = nMCoin;

        GlobUI_GoodsItem item = null;
        if (m_txtTitle != null)
        {
            m_txtTitle.text = strTitle;
        }


        // A zero amount gets no slot, so the money and coin slots appear only when their amounts
        // are nonzero.
        if (nMoney != 0)
        {
            item = CreateGoodsItem();
            if (item != null)
            {
                item.ShowDefaultItem();
                ++m_nItemCount;
            }
        }
        
        if (nMCoin != 0)
        {
            item = CreateGoodsItem();
            if (item != null)
            {
                item.ShowDefaultItem();
                ++m_nItemCount;
            }
        }
        
        if (listItems != null)
        {
            for (int i = 0; i < listItems.Count; i++)
            {
                item = CreateGoodsItem();
                if (item != null)
                {
                    item.ShowDefaultItem();
                    ++m_nItemCount;
                }
            }
        }
        else
        {
            Debug.LogError("LevelUp_RewardList.CreateRewardItems.listItems can not be null");
        }
    }

    public void SetTitle(string strTitle)
    {
        if (m_txtTitle != null)
        {
            m_txtTitle.text = strTitle;
        }
    }

    public void ShowItems()
    {
        // Rewinds the pool so the slots filled as placeholders are reused here in the same order.
        ResetItems();

        GlobUI_GoodsItem item = null;
        if (this.m_nMoney != 0)
        {
            item = CreateGoodsItem();
            if (item != null)
            {
                item.IsVipReward = m_isVIPLine;
                item.InitMoney(this.m_nMoney);
                ++m_nItemCount;
            }
        }

        if (this.m_nMCoin != 0)
        {
            item = CreateGoodsItem();
            if (item != null)
            {
                item.IsVipReward = m_isVIPLine;
                item.InitMbindcoin(this.m_nMCoin);
                ++m_nItemCount;
            }
        }

        if (this.m_Rewards != null)
        {
            RewardItemElem eItem = null;
            for (int i = 0; i < this.m_Rewards.Count; ++i)
            {
                eItem = this.m_Rewards[i];

                // Null entries are skipped here but were counted in the placeholder pass, so
                // ShowItems can show fewer slots than CreateRewardItems did.
                if (eItem != null)
                {
                    item = CreateGoodsItem();
                    if (item != null)
                    {
                        item.IsVipReward = m_isVIPLine;
                        item.InitGlobItem(eItem.m_nItemID, (uint)eItem.m_nCount, eItem.m_nMatune);
                        ++m_nItemCount;
                    }
                }
            }
        }
    }
    

    #region private method

    public void ClearAll()
    {
        ClearRewardData();
        ResetItems();
    }

    private void ResetItems()
    {
        GlobUI_GoodsItem item = null;
        for (int i = 0; i < m_ListItems.Count; i++)
        {
            item = m_ListItems[i];

            if (item != null)
            {
                item.gameObject.SetActive(false);
            }
        }

        m_nItemCount = 0;
        m_nIndex = 0;
    }

    private void ClearRewardData()
    {
        m_Rewards = null;

        m_nMoney = 0;
        m_nMCoin = 0;
    }

    private GlobUI_GoodsItem CreateGoodsItem()
    {
        GlobUI_GoodsItem item = null;
        // Reuses a pooled slot while any remain and clones the template only once the index has
        // passed the end of the pool; a missing template yields null and the index does not
        // advance.
        if (m_nIndex >= m_ListItems.Count)
        {
            if (m_PreItem != null)
            {
                GameObject perfab = (GameObject)Instantiate(m_PreItem.gameObject);
                item = perfab.GetComponent<GlobUI_GoodsItem>();
                m_ListItems.Add(item);
                m_Grid.AddItemToGrid(perfab);
                GlobalFunc.SetFont(perfab);
            }
        }
        else
        {
            item = m_ListItems[m_nIndex];
        }

        if (item != null)
        {
            item.gameObject.SetActive(true);
            m_nIndex++;
        }
        return item;
    }

    public float GetHeight()
    {
        float height = m_PreItem.GetHeight();
        // Starts from the grid's vertical offset, taken as a distance whatever its sign.
        float result = Mathf.Abs(m_Grid.transform.localPosition.y);
        float lineCount = 1;
        if (m_Grid.MaxPerLine != 0)
        {
            // Example: 7 items at 5 per line gives CeilToInt(1.4) = 2 lines; a MaxPerLine of 0
            // keeps a single line.
            lineCount = Mathf.CeilToInt((float)m_nItemCount / (float)m_Grid.MaxPerLine);
        }

        // Example: grid at y = -20, cell height 100, item height 80 and 2 lines gives 20 + 100 +
        // 40 = 160. With no items and a nonzero MaxPerLine, the line count is 0 and one cell
        // height is subtracted.
        result += (m_Grid.CellHeight * (lineCount - 1)) + height/2f;
        return result;
    }
    #endregion
}
