/*
 * Builds one reward row of the invite-and-share panel. Init shows the row, writes the target label
 * with the one-based row number and the invite count, and refills a reused pool of goods cells:
 * first the currency reward, then each listed item. From how many grid lines those cells fill it
 * works out ItemHeight, which the caller reads after Init to stack the next row. Hide only
 * deactivates the object, so the row can be reused.
 */
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Common;

/// <summary>
/// One reward row of the invite-and-share panel: the invites it needs and its rewards; it tells
/// the panel its height so the next row stacks below.
/// </summary>
public class ActivitUI_OldUserShareRewardItem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_RewardTarget;
    [SerializeField]
    private UISimpleGrid m_GridReward;
    [SerializeField]
    private GameObject m_PrefabRewardItem;
    [SerializeField]
    private float m_FirstLineOffset = 0f;
    [SerializeField]
    private float m_LineHeight = 30f;

    /// <summary>
    /// Created on the first Init and kept. ResetCache on each Init gives back the cells of the
    /// previous fill before they are handed out again.
    /// </summary>
    private DragpanelItemCache<GlobUI_GoodsItemEx> m_GoodsItemCached;
    private float m_ItemHeight = 0f;

    public float FirstLineOffset
    {
        get { return m_FirstLineOffset; }
    }

    public float ItemHeight
    {
        get { return m_ItemHeight; }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Init(int index, OldUserInviteShareReward reward, ActivityUI_OldUserShareControl control, Transform checkboxRoot)
    {
        gameObject.SetActive(true);
        // A null reward leaves the row shown, with its previous label, cells and height unchanged.
        if (reward == null)
        {
            return;
        }
        UIUtils.LabelShow(m_RewardTarget, "Activity_OldUserInvite_RewardTarget", index + 1, reward.m_nInviteCount);

        if (m_GoodsItemCached == null)
        {
            m_GoodsItemCached = new DragpanelItemCache<GlobUI_GoodsItemEx>(m_PrefabRewardItem, m_GridReward);
        }
        m_GoodsItemCached.ResetCache();

        GlobUI_GoodsItemEx goodsItem = null;
        int cellCount = 0;
        RewardItemWithCurrency rewards = reward.m_RewardItemWithCurrency;
        // The currency cell exists only for a positive value. Unlike the item cells, it gets no
        // radio-button root and no preview handler.
        if (rewards.CurrencyValue > 0)
        {
            // OccupyItem may return null; a null cell is not counted, so it adds nothing to the
            // height.
            goodsItem = m_GoodsItemCached.OccupyItem();
            if (goodsItem != null)
            {
                goodsItem.InitGlobItem((ItemNumerical_Type)rewards.CurrencyType, rewards.CurrencyValue);
                ++cellCount;
            }
        }
        for (int i = 0, count = rewards.m_listRewardItems != null ? rewards.m_listRewardItems.Count : 0; i < count; i++)
        {
            goodsItem = m_GoodsItemCached.OccupyItem();
            if (goodsItem != null)
            {
                goodsItem.InitGlobItem(rewards.m_listRewardItems[i]);
                ++cellCount;
                goodsItem.SetRadioButtonRoot(checkboxRoot);
                if (control != null)
                {
                    goodsItem.SetPreviewHandler(control.OnClickPreview);
                }
            }
        }

        // The target line, then the grid's lines.
        int lineNum = 1;
        // The number of lines is rounded up, e.g. 5 cells at 4 per line give (5+3)/4 = 2 lines. A
        // MaxPerLine of 0 or less keeps 1 line, but 0 cells with a positive MaxPerLine give 0
        // lines.
        if (m_GridReward.MaxPerLine > 0)
        {
            lineNum = (cellCount + m_GridReward.MaxPerLine - 1) / m_GridReward.MaxPerLine;
        }
        // With a line height of 30, 2 lines and a cell height of 80, the height is 30 + 160 = 190.
        m_ItemHeight = m_LineHeight + lineNum * m_GridReward.CellHeight;
    }
}
