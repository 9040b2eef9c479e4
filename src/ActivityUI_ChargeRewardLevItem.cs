/*
 * Fills one row of the charge-reward list with a target caption, a claim button and a grid of
 * reward cells. The button's state depends on whether the reward was already taken, or else
 * whether the running charge total has reached the target. SetRewardLevItem is the entry point. It
 * stores the info and control, reports the row's height to the control through SetChargeRewardPos,
 * and then has InitItemList fill the grid from a reused cell cache. Goods cells forward preview
 * clicks to the control.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Network;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Common;

public class ActivityUI_ChargeRewardLevItem : DragpanelItem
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

    private ActivityUI_ChargeRewardControl              m_Control;

    private ChargeRewardInfo                            m_info;

    private DragpanelItemCache<GlobUI_GoodsItemEx>      m_ItemCache;

    /// <summary>
    /// 设置充值等级面板.
    /// <param name="info">充值等级信息</param>
    /// </summary>
    public void SetRewardLevItem( ChargeRewardInfo info, ActivityUI_ChargeRewardControl control, Transform checkboxRoot )
    {
        // A null info leaves the row unfilled, and no height is reported to the control.
        if (info == null)
        {
            Debug.Log( "Set Reward Lev Item Error: info is null" );
            return;
        }

        m_Control = control;

        m_info = info;

        // Slot 0 is left unset; the template receives the row index in slot 1 and the target
        // amount in slot 2.
        string[] strParam = new string[3];
        strParam[1] = info.m_nIndex.ToString();
        strParam[2] = info.m_nTarget.ToString();
        m_RewardTarget.text = SystemTips.GetTipsContent( "ChargeReward_TargetLev", strParam );

        // 显示领取状态
        if (info.m_bAlreadyGet)
        {
            m_GetRewardBtn.isEnabled = false;
            m_BtnWord.text = SystemTips.GetTipsContent( "ChargeReward_AlreadyGet" );
            m_BtnWord.color = Color.white;
            m_BtnWord.effectStyle = UILabel.Effect.None;
        }
        else
        {
            // 检查是否可以领取
            if (AllActivityData.m_ChargeRewardInfo.m_nChargeGrandTotal >= info.m_nTarget)
            {
                // Reached when the grand total is at least the target, e.g. total 500 against
                // target 500. A total of 499 takes the branch below, which keeps the same caption
                // but leaves the button disabled and without an outline.
                m_GetRewardBtn.isEnabled = true;
                m_BtnWord.text = SystemTips.GetTipsContent( "ChargeReward_GetReward" );
                m_BtnWord.effectStyle = UILabel.Effect.Outline;
            }
            else
            {
                m_GetRewardBtn.isEnabled = false;
                m_BtnWord.text = SystemTips.GetTipsContent( "ChargeReward_GetReward" );
                m_BtnWord.effectStyle = UILabel.Effect.None;
            }
        }

        // Money and bound coin each take one extra grid cell when positive, on top of the goods
        // items.
        int nItemCount = info.m_listItem.Count;

        if (info.m_nMoney > 0)
        {
            nItemCount += 1;
        }

        if( info.m_nBindMCoin > 0 )
        {
            nItemCount += 1;
        }

        // Rounds up to whole rows: 5 cells at 4 per line give 1 full row plus a remainder, so 2
        // rows.
        int nLine = nItemCount / m_RewardsGrid.MaxPerLine;
        if( nItemCount % m_RewardsGrid.MaxPerLine != 0 )
        {
            ++nLine;
        }

        // The row height is 80% of the cell height per grid row plus 80 units. For example, 2 rows
        // at cell height 100 give 160 + 80 = 240, and this is passed to the control before the
        // cells are built.
        Vector3 offset = new Vector3( 0.0f, nLine * m_RewardsGrid.CellHeight * 0.8f, 0.0f );
        offset.y += 80.0f;
        m_Control.SetChargeRewardPos(offset);
        
        InitItemList(info.m_listItem, info.m_nMoney, info.m_nBindMCoin, checkboxRoot, control);
    }

    /// <summary>
    /// 请求领取充值等级.
    /// </summary>
    private void OnClickGetBtn()
    {
        //发送领取请求
        m_Control.ClickGetReward(m_info.m_nIndex);
    }
	
    /// <summary>
    /// 初始化礼品列表
    /// </summary>
    private void InitItemList( List<RewardItemElem> itemList, int money, int bindmcoin, Transform checkboxRoot, ActivityUI_ChargeRewardControl control )
    {
        // The cache is created once per row and reset on every call, so a reused row recycles its
        // earlier cells instead of adding new ones.
        if( m_ItemCache == null )
        {
            m_ItemCache = new DragpanelItemCache<GlobUI_GoodsItemEx>(m_ItemPrefab, m_RewardsGrid);
        }

        m_ItemCache.ResetCache();

        GlobUI_GoodsItemEx item = null;

        for( int i = 0; i < itemList.Count; ++i )
        {
            item = m_ItemCache.OccupyItem();

            // OccupyItem can return null; that reward is then skipped.
            if( item != null )
            {
                item.InitGlobItem( itemList[i].m_nItemID, (uint)itemList[i].m_nCount, itemList[i].m_nMatune );
                item.SetRadioButtonRoot( checkboxRoot );

                if( control != null )
                {
                    // Only goods cells get a preview handler; the money and coin cells below get
                    // none.
                    item.SetPreviewHandler(new Callback<CItemInfo>( control.OnClickPreview ));
                }
            }
        }

        // The money cell and then the bound-coin cell follow the goods cells, each only when its
        // amount is nonzero.
        if( money != 0)
        {
            item = m_ItemCache.OccupyItem();
            if (item != null)
            {
                item.InitMoney(money);
            }
        }

        if( bindmcoin != 0)
        {
            item = m_ItemCache.OccupyItem();
            if (item != null)
            {
                item.InitMbindcoin( bindmcoin );
            }
        }
    }
}
