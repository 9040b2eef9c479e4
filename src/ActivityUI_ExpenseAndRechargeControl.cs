/*
 * Builds the daily recharge/spend activity page: title, time range and body text from
 * AllActivityData, then three stacked sections for recharge, spend and combined recharge-and-spend
 * rewards. Init counts how many lines the time and body labels wrap to, and shifts the content
 * block and the layout cursor m_SpendRewardPos down to match. SetRewardLevInfo then fills the
 * sections in a fixed order, and each section heading moves the cursor. Each
 * ActivityUI_ExpenseAndRechargeDayItem calls SetSpendRewardPos from its own Init to push the
 * cursor below itself, so rows stack top to bottom. Claim and preview requests are passed on to
 * the activity center control.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityUI_ExpenseAndRechargeControl : MonoBehaviour
{
    [SerializeField]
    private ActivityCenterUI_Control m_Control;     // 活动界面控制器
    [SerializeField]
    private Vector3 m_OrgPosition = Vector3.zero;   // 活动界面坐标

    [SerializeField]
    private UILabel m_ActiveTime;                   // 活动时间
    [SerializeField]
    private UILabel m_ActiveTitle;                  // 活动标题
    [SerializeField]
    private UILabel m_ActiveContent;                // 活动正文

    [SerializeField]
    private UILabel m_MyRecharge;
    [SerializeField]
    private UILabel m_MyExpense;
    [SerializeField]
    private UILabel m_LabelMyRechargeSpend;

    [SerializeField]
    private Transform m_Parent;                     // UISimpleGrid 坐标
    [SerializeField]
    private UIDraggablePanel m_RewardPanel;         // 奖励拖动面板
    [SerializeField]
    private UISimpleGrid m_RewardLevGrid;           // 充值等级面板

    [SerializeField]
    private GameObject m_RewardLevTitle;            // 充值等级标题
    [SerializeField]
    private GameObject m_RewardLevPrefab;           // 充值等级条目
    [SerializeField]
    private GameObject m_MyExpenseTitle;            // 消费
    [SerializeField]
    private GameObject m_MyRechargeSpend;           // 充值和消费

    [SerializeField]
    private GameObject m_ObjActiviteContent;        // 活动内容
    [SerializeField]
    private Transform m_CheckboxRoot;

    /// <summary>
    /// Line height in units, used to turn wrapped label lines into vertical offsets.
    /// </summary>
    private int fontSize = 18;//label字体大小

    //记录每日充值  消费面板的坐标
    public Vector3 m_SpendRewardPos = Vector3.zero;

    /// <summary>
    /// Gap below a section heading. It stays 0 until a recharge section is shown, which sets it to
    /// 40 for the spend and combined headings. Being a field, it keeps that value across later Init
    /// calls.
    /// </summary>
    private int m_offset = 0;

    private DragpanelItemCache<ActivityUI_ExpenseAndRechargeDayItem> m_ItemCache;

    /// <summary>
    /// Captured in Awake so that each Init offsets from the layout-time positions instead of
    /// compounding earlier shifts.
    /// </summary>
    private Vector3 myRechargeOldPos = Vector3.zero;
    private Vector3 m_ObjActiviteContentOldPos = Vector3.zero;
    /// <summary>
    /// Vertical shift caused by wrapped text; Init computes it and SetLabelPosition reuses it for
    /// the recharge label.
    /// </summary>
    private Vector3 offset = Vector3.zero;
    void Awake()
    {
        myRechargeOldPos = m_MyRecharge.transform.localPosition;
        m_ObjActiviteContentOldPos = m_ObjActiviteContent.transform.localPosition;
    }

    public void Init(bool reposition)
    {
        if (AllActivityData.m_ExpenseAndRechargeDay == null)
        {
            Debug.Log("Init ExpenseAndRecharge Reward Error: info is null");
            return;
        }
       
        string[] strTime = new string[3];
        // Start and end are stored as unsigned seconds since 1970 and shown as year-month-day
        // hour:minute in template slots 1 and 2.
        strTime[1] = CommonFunc.GetDateTimeByUnsignedInt32From1970(AllActivityData.m_ExpenseAndRechargeDay.m_StartTime).ToString("yyyy-MM-dd HH:mm");
        strTime[2] = CommonFunc.GetDateTimeByUnsignedInt32From1970(AllActivityData.m_ExpenseAndRechargeDay.m_EndTime).ToString("yyyy-MM-dd HH:mm");
        
        m_ActiveTitle.text = AllActivityData.m_ExpenseAndRechargeDay.m_strActivityName;
        m_ActiveTime.text = SystemTips.GetTipsContent("Activity_ExpenseAndRecharge_AcitveTime", strTime);

        // processedText holds the wrapped text, so the split counts rendered lines. Each line
        // beyond the first pushes the content block 18 units down, e.g. 2 lines give -18.
        string[] strtime = m_ActiveTime.processedText.Split('\n');
        m_ObjActiviteContent.transform.localPosition = new Vector3( 0, -(strtime.Length - 1) * fontSize, 0) + m_ObjActiviteContentOldPos;

        m_ActiveContent.text = AllActivityData.m_ExpenseAndRechargeDay.m_strContent;

        string[] strContent = m_ActiveContent.processedText.Split('\n');
        // The baseline is one time line plus two body lines. For example, 2 time lines and 4 body
        // lines give -(6 - 3) * 18 = -54.
        offset = new Vector3(0, -(strContent.Length+strtime.Length - 3) * fontSize,  0);

        // The cursor restarts from m_OrgPosition on every Init, so rebuilding the page does not
        // stack offsets.
        m_SpendRewardPos = m_OrgPosition;
        m_SpendRewardPos += offset;

        SetRewardLevInfo(reposition);
    }

    /// <summary>
    /// 设置面板坐标，基于 m_SpendRewardPos .
    /// <param name="offset">设置偏移</param>
    /// </summary>
    public void SetSpendRewardPos( Vector3 offset )
    {
        // Only the y of the offset is used, and it is subtracted, so a positive height moves the
        // cursor down.
        Vector3 tempPos = m_SpendRewardPos;

        tempPos.y -= offset.y;

        m_SpendRewardPos = tempPos;
    }

    /// <summary>
    /// 设置充值等级信息
    /// <param name="reposition"> true：回到顶部  false：保持当前位置 </param>
    /// </summary>
    private void SetRewardLevInfo(bool reposition)
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<ActivityUI_ExpenseAndRechargeDayItem>(m_RewardLevPrefab, m_RewardLevGrid);
        }

        // Reset before the three sections so rows from the previous build are reused rather than
        // duplicated.
        m_ItemCache.ResetCache();

        // Order matters: the spend and combined headings read the cursor and m_offset left behind
        // by the recharge section.
        AddItem(AwardType.Recharge);
        AddItem(AwardType.Spend);
        AddItem(AwardType.RechargeSpend);
       
        // With false the scroll position is kept while the content is rebuilt.
        if (reposition)
        {
            m_RewardPanel.ResetPosition();
        }
    }

    /// <summary>
    /// 设置充值等级信息
    /// <param name="type">奖励类型</param>
    /// </summary>
    private void AddItem(AwardType type)
    {
        List<ExpenseAndRechargeInfo> listLevInfo = AllActivityData.SeleteExpenseAndRecharge(type);
        // A type with no entries gets neither a heading nor rows.
        if (listLevInfo.Count != 0)
        {
            SetLabelPosition(type);
        }

        for (int i = 0; i < listLevInfo.Count; i++)
        {
            ActivityUI_ExpenseAndRechargeDayItem lev = m_ItemCache.OccupyItem();

            if (lev != null)
            {
                // Each row is placed at the current cursor before Init, because Init reports the
                // row's height and moves the cursor for the next row.
                lev.transform.parent = m_Parent;
                lev.transform.localPosition = m_SpendRewardPos;
                lev.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

                // Display numbers restart from 1 within each type.
                lev.Init(i + 1, listLevInfo[i], this, m_CheckboxRoot);
            }
        }
    }

    private void SetLabelPosition( AwardType type )
    {
        switch (type)
        {
            case AwardType.Recharge:
                {
                    // Placed from the cached original position plus the text shift, so repeated
                    // Init calls land in the same spot.
                    m_MyRecharge.transform.localPosition = myRechargeOldPos + offset;
                    m_MyRecharge.text = SystemTips.GetTipsContent("DailyRecharge_Title_Txt", new string[] { "", AllActivityData.m_ExpenseAndRechargeDay.m_Recharge.ToString() });

                    m_RewardLevGrid.AddItemToGrid(m_RewardLevTitle);
                    m_RewardLevTitle.transform.localScale = Vector3.one;
                    m_offset = 40;
                }break;
            case AwardType.Spend:
                {
                    m_MyExpense.text = SystemTips.GetTipsContent("DailySpend_Title_Txt", new string[] { "", AllActivityData.m_ExpenseAndRechargeDay.m_Expense.ToString() });

                    m_RewardLevGrid.AddItemToGrid(m_MyExpenseTitle);
                    m_MyExpenseTitle.transform.localScale = Vector3.one;
                    // The heading sits 30 units right of the cursor and m_offset below it. The
                    // cursor then moves down by m_offset so the first row clears the heading.
                    m_MyExpenseTitle.transform.localPosition = m_SpendRewardPos + new Vector3(30.0f, -m_offset, 0.0f);

                    SetSpendRewardPos(new Vector3(0.0f, m_offset, 0.0f));
                }break;
            case AwardType.RechargeSpend:
                {
                    // Combined progress is the smaller of recharge and expense, e.g. recharge 300
                    // and expense 120 show 120.
                    uint value = AllActivityData.m_ExpenseAndRechargeDay.m_Recharge > AllActivityData.m_ExpenseAndRechargeDay.m_Expense ? AllActivityData.m_ExpenseAndRechargeDay.m_Expense : AllActivityData.m_ExpenseAndRechargeDay.m_Recharge;
                    m_LabelMyRechargeSpend.text = SystemTips.GetTipsContent("DailyRechargeSpend_Title_Txt", new string[] { "", value.ToString() });

                    m_RewardLevGrid.AddItemToGrid(m_MyRechargeSpend);
                    m_MyRechargeSpend.transform.localScale = Vector3.one;
                    m_MyRechargeSpend.transform.localPosition = m_SpendRewardPos + new Vector3(30.0f, -m_offset, 0.0f);

                    SetSpendRewardPos(new Vector3(0.0f, m_offset, 0.0f));
                }break;
            default:
                break;
        }
    }

    /// <summary>
    /// 发送领取消费等级指令.
    /// <param name="index">消费等级序号</param>
    /// </summary>
    public void RequestReward(int index)
    {
        // The index passed here is the tier's m_nIndex, not the display number shown in the row.
        m_Control.RequestGetDailyRechargeSpendReward( index );
    }

    public void OnClickPreview(CItemInfo info)
    {
        // The preview is dropped when no activity center control is set.
        if(m_Control != null )
        {
            m_Control.OnClickPreview(info);
        }
    }

}
