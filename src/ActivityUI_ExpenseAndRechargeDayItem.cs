/*
 * Shows one reward tier of the daily recharge/spend activity: a caption with its display number
 * and target, a claim button, and a grid of reward cells. ActivityUI_ExpenseAndRechargeControl
 * calls Init after placing the row. Init resets the button to disabled, and SetBtnState enables it
 * only when the tier's condition is met. Init then reports the row height back through
 * SetSpendRewardPos and fills the grid from a reused cell cache. A click sends the stored tier
 * index to the control.
 */
using UnityEngine;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Activity;
using System.Collections.Generic;
using LoveDance.Client.Network;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Common;

public class ActivityUI_ExpenseAndRechargeDayItem : DragpanelItem
{
    [SerializeField]
    private UILabel                                     m_RewardTarget;
    [SerializeField]
    private UIImageButton                               m_GetRewardBtn;
    [SerializeField]
    private UILabel                                     m_BtnWord;
    [SerializeField]
    private UISimpleGrid                                m_RewardsGrid;
    [SerializeField]
    private GameObject                                  m_ItemPrefab;

    private ActivityUI_ExpenseAndRechargeControl        m_Control;

    private ExpenseAndRechargeInfo                      m_info;

    private DragpanelItemCache<GlobUI_GoodsItemEx>      m_ItemCache;

    private void Start()
    {
        // Sets the font once, when the object first starts.
        GlobalFunc.SetFont(gameObject);
    }

    /// <summary>
    /// Enables and outlines the button only when canHave is true. Otherwise only the caption is
    /// set, so the disabled state applied in Init stays.
    /// </summary>
    private void SetButtonHelp(bool canHave)
    {
        if (canHave)
        {
            m_GetRewardBtn.isEnabled = true;
            m_BtnWord.text = SystemTips.GetTipsContent("SpendReward_GetReward");
            m_BtnWord.effectStyle = UILabel.Effect.Outline;
        }
        else
        {
            m_BtnWord.text = SystemTips.GetTipsContent("SpendReward_GetReward");
        }
    }
    private void SetBtnState( )
    {
        // 显示领取状态
        if (m_info.m_bAlreadyGet)
        {
            // A claimed tier keeps the disabled button from Init; only its caption changes.
            m_BtnWord.text = SystemTips.GetTipsContent("SpendReward_AlreadyGet");
        }
        else
        {
            // 检查是否可以领取
            AwardType type = m_info.GetAwardType();
            // Each type checks its own threshold. The combined type needs both values to reach
            // their targets, e.g. recharge 100 of 100 with expense 50 of 80 stays disabled.
            if (type == AwardType.Recharge)
            {
                SetButtonHelp(AllActivityData.m_ExpenseAndRechargeDay.m_Recharge >= m_info.m_nRechargeValue);
            }
            else if (type == AwardType.Spend)
            {
                SetButtonHelp(AllActivityData.m_ExpenseAndRechargeDay.m_Expense >= m_info.m_nSpendValue);
            }
            else if (type == AwardType.RechargeSpend)
            {
                SetButtonHelp(AllActivityData.m_ExpenseAndRechargeDay.m_Recharge >= m_info.m_nRechargeValue && AllActivityData.m_ExpenseAndRechargeDay.m_Expense >= m_info.m_nSpendValue );
            }
        }
    }

    /// <summary>
    /// 设置充值等级面板.
    /// <param name="info">充值等级信息</param>
    /// </summary>
    public void Init(int index, ExpenseAndRechargeInfo info, ActivityUI_ExpenseAndRechargeControl control, Transform checkboxRoot)
    {
        if (info == null)
        {
            Debug.Log("Set Reward Lev Item Error: info is null");
            return;
        }

        m_Control = control;

        m_info = info;

        // Defaults to disabled with no outline, so a reused row does not keep the enabled look of
        // an earlier tier.
        m_GetRewardBtn.isEnabled = false;
        m_BtnWord.effectStyle = UILabel.Effect.None;

        SetBtnState();

        AwardType type = info.GetAwardType();
        if (type == AwardType.Recharge)
        {
            m_RewardTarget.text = SystemTips.GetTipsContent("DailyRehcarge_Txt", new string[] { "", index.ToString(), info.m_nRechargeValue.ToString()});
        }
        else if (type == AwardType.Spend)
        {
            m_RewardTarget.text = SystemTips.GetTipsContent("DailySpend_Txt", new string[] { "", index.ToString(), info.m_nSpendValue.ToString() });
        }
        else if (type == AwardType.RechargeSpend)
        {
            // The combined caption shows the larger of the two targets, e.g. spend 80 and recharge
            // 100 show 100.
            uint value = info.m_nSpendValue > info.m_nRechargeValue ? info.m_nSpendValue : info.m_nRechargeValue;
            m_RewardTarget.text = SystemTips.GetTipsContent("DailyRechargeSpend_Txt", new string[] { "", index.ToString(),value.ToString() });
        }
      
        // Money and bound coin each add one cell when positive.
        int nItemCount = info.m_ListItem.Count;

        if(m_info.m_nMoney > 0)
        {
            nItemCount += 1;
        }

        if (m_info.m_nBindMCoin > 0)
        {
            nItemCount += 1;
        }

        int nLine = 0;

        // A MaxPerLine of 0 skips the division and counts no rows, leaving only the fixed 60-unit
        // gap.
        if( m_RewardsGrid.MaxPerLine > 0)
        {
            // Rounds up: 7 cells at 3 per line give 2 full rows plus a remainder, so 3 rows.
            nLine = nItemCount / m_RewardsGrid.MaxPerLine;
            if (nItemCount % m_RewardsGrid.MaxPerLine != 0)
            {
                ++nLine;
            }
        }

        // For example, 3 rows at cell height 100 give 3 * 100 * 0.8 + 60 = 300, which the control
        // subtracts from its cursor to place the next row.
        Vector3 offset = new Vector3(0.0f, nLine * m_RewardsGrid.CellHeight * 0.8f, 0.0f);
        offset.y += 60.0f;
        m_Control.SetSpendRewardPos(offset);

        InitItemList(info.m_ListItem, m_info.m_nMoney, m_info.m_nBindMCoin, checkboxRoot, control);
    }

    /// <summary>
    /// 初始化礼品列表
    /// </summary>
    private void InitItemList(List<RewardItemElem> itemList, uint money, uint bindmcoin, Transform checkboxRoot, ActivityUI_ExpenseAndRechargeControl control)
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<GlobUI_GoodsItemEx>(m_ItemPrefab, m_RewardsGrid);
        }

        // Reset so a reused row recycles its earlier cells instead of appending new ones.
        m_ItemCache.ResetCache();

        for ( int i = 0; i < itemList.Count; ++i)
        {
            GlobUI_GoodsItemEx item = m_ItemCache.OccupyItem();

            if (item != null)
            {
                item.InitGlobItem(itemList[i].m_nItemID, (uint)itemList[i].m_nCount, itemList[i].m_nMatune);
                item.SetRadioButtonRoot(checkboxRoot);

                if (control != null)
                {
                    item.SetPreviewHandler(new Callback<CItemInfo>(control.OnClickPreview));
                }
            }
        }

        // The money and coin cells are filled through the GlobUI_GoodsItem type and get no preview
        // handler.
        if (money != 0)
        {
            GlobUI_GoodsItem item = m_ItemCache.OccupyItem();
            if (item != null)
            {
                item.InitMoney((int)money);
            }
        }

        if (bindmcoin != 0)
        {
            GlobUI_GoodsItem item = m_ItemCache.OccupyItem();
            if (item != null)
            {
                item.InitMbindcoin((int)bindmcoin);
            }
        }
    }

    /// <summary>
    /// 请求领取充值等级.
    /// </summary>
    private void OnClickGetBtn()
    {
        //发送领取请求
        m_Control.RequestReward(m_info.m_nIndex);
    }
}
