/*
 * A reusable page cell of the reward-rules list. When created, it instantiates one reward item per
 * element count of the SelectionRankingRulesGrid on its parent. When selected for a page, it
 * fetches that page's rewards from SelectionData, lets the grid's rules control rewrite the page
 * label, and fills the items. Showing, hiding and refilling a cell all start by hiding every item,
 * so rewards from another page do not remain visible. While items are being filled, the grid's
 * RulesLoading flag is raised. Afterwards the parent grid is synced with the current page and the
 * total.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Data.Selection;
using LoveDance.Client.Network.Selection;
using LoveDance.Client.Logic.Selection;

/// <summary>
/// 海选排行榜奖励界面每个下标cell对应的实体对象
/// </summary>
[RequireComponent(typeof(UISimpleGrid))]
public class SelectionRankingRulesUnit : UIOverlappedCell
{
    [SerializeField]
    private UISimpleGrid m_SimpleGrid;

    [SerializeField]
    private GameObject m_ItemPrefab;
    
    private SelectionRankingRulesGrid m_RuleGrid;

    private RankingRewardItem[] m_RankingRewardItemArr;

    /// <summary>
    /// mCellIndex starts at 0 whatever nCellIndex is; the real page is assigned in OnCellShow or
    /// InitItems. m_RuleGrid must be found here, because CreateItems reads its ElementCount.
    /// </summary>
    public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
    {
        mCellIndex = 0;
        mParentGrid = parent;
        m_RuleGrid = parent.GetComponent<SelectionRankingRulesGrid>();
        CreateItems();
    }

    /// <summary>
    /// 被选中时的处理
    /// </summary>
    /// <param name="nCellIndex"></param>
    public override void OnCellSelect(int nCellIndex)
    {
        // A selection is only accepted for the page this cell currently shows. A mismatch is only
        // logged.
        if (mCellIndex == nCellIndex)
        {
            if (m_RuleGrid.RankingRulesControl != null)
            {
                List<SelectionRankingRewardInfo> infos = SelectionData.GetCurrentPageData(nCellIndex, m_RuleGrid.ElementCount);
                m_RuleGrid.RankingRulesControl.RefreshRewardPage((ushort)nCellIndex);
                // ElementCount is passed as the page size, so no more items are filled than were
                // created.
                InitItems(infos, m_RuleGrid.ElementCount, nCellIndex, m_RuleGrid.GetTotalPage());
            }
            else
            {
                Debug.LogError("m_TypeGrid.RankingControl is null in RankingTypeItemList.");
            }
        }
        else
        {
            Debug.LogError("Overlapped cell select error!");
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    /// <param name="nCellIndex"></param>
    public override void OnCellRefresh(int nCellIndex)
    {
        
    }

    /// <summary>
    /// 当这个格子被再利用时的处理
    /// </summary>
    /// <param name="nCellIndex"></param>
    public override void OnCellShow(int nCellIndex)
    {
        // When the cell is reused for another page, it records the page and hides the old rewards
        // until OnCellSelect supplies new data.
        mCellIndex = nCellIndex;
        HideAllItems();
    }

    /// <summary>
    /// 当这个格子被回收时的处理
    /// </summary>
    public override void OnCellHide()
    {
        mCellIndex = 0;
        HideAllItems();
    }

    /// <summary>
    /// 创建对应的游戏对象
    /// </summary>
    private void CreateItems()
    {
        // Items are created only once per cell. Later calls leave the existing array untouched.
        if (m_ItemPrefab != null)
        {
            if (m_RankingRewardItemArr == null)
            {
                if (m_SimpleGrid != null)
                {
                    // The array has ElementCount slots. A slot stays null when its clone lacks a
                    // RankingRewardItem, and that clone is destroyed.
                    m_RankingRewardItemArr = new RankingRewardItem[m_RuleGrid.ElementCount];
                    GameObject cloneObj = null;
                    RankingRewardItem rankingRewardItem = null;
                    for (int i = 0; i < m_RuleGrid.ElementCount; i++)
                    {
                        cloneObj = Instantiate(m_ItemPrefab, m_ItemPrefab.transform.position, m_ItemPrefab.transform.rotation) as GameObject;
                        rankingRewardItem = cloneObj.GetComponent<RankingRewardItem>();
                        if (rankingRewardItem != null)
                        {
                            m_SimpleGrid.AddItemToGrid(cloneObj);
                            m_RankingRewardItemArr[i] = rankingRewardItem;
                        }
                        else
                        {
                            Debug.LogError("Can't find RankingRewardItem component in the instantiate of m_ItemPrefab.");
                            if (cloneObj != null)
                            {
                                Destroy(cloneObj);
                            }
                        }
                    }
                }
                else
                {
                    Debug.LogWarning("Lost the reference of UISimpleGrid.");
                }
            }
        }
        else
        {
            Debug.LogWarning("ItemPrefab is null, you may lose the reference in RankingRulesItemList.");
        }
    }

    /// <summary>
    /// pageCount is the number of items per page. With 3 rewards and pageCount 5, items 0 to 2 are
    /// filled and the rest stay hidden. With 8 rewards, only the first 5 are filled.
    /// </summary>
    public void InitItems(List<SelectionRankingRewardInfo> items, int pageCount, int curPage, int totalpage)
    {
        if (m_RuleGrid != null)
        {
            // RulesLoading stays true while the items are refilled and is set back to false
            // afterwards.
            m_RuleGrid.RulesLoading = true;
            mCellIndex = curPage;
            if (items!=null)
            {
                if (m_RankingRewardItemArr != null)
                {
                    HideAllItems();
                    int num = items.Count < pageCount ? items.Count : pageCount;
                    for (int i = 0; i < num; i++)
                    {
                        m_RankingRewardItemArr[i].gameObject.SetActive(true);
                        m_RankingRewardItemArr[i].InitItem(items[i]);
                    }
                }
                else
                {
                    Debug.LogError("m_RankingRewardItemArr is null, you may not create items.");
                }
            }
            else
            {
                Debug.LogError("RankingRulesItemList function InitItems's parameter is null.");
            }
            m_RuleGrid.RulesLoading = false;
        }
        // The parent grid is synced even when the grid component or the data is missing, so the
        // cell index and the total page count still reach it.
        if (mParentGrid != null)
        {
            mParentGrid.SyncCell(mCellIndex, totalpage);
        }
    }

    /// <summary>
    /// Public so that the rules control can clear every cell's rewards when the window is opened
    /// outside the activity time.
    /// </summary>
    public void HideAllItems()
    {
        if (m_RankingRewardItemArr!=null)
        {
            for (int i = 0; i < m_RankingRewardItemArr.Length; i++)
            {
                m_RankingRewardItemArr[i].gameObject.SetActive(false);
            }
        }
    }



}
