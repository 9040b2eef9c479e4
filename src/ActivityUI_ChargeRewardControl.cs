/*
 * Builds the total top-up panel from AllActivityData.m_ChargeRewardInfo. Init fills the three
 * labels and resets a reused row pool. It then places one row per tier at m_ChargeRewardPos, which
 * restarts at m_OrgPosition. Each row is given this control, and a row reporting its height
 * through SetChargeRewardPos moves the position down for the next row. Rows reach the server
 * through ClickGetReward and the centre's preview through OnClickPreview.
 */
using UnityEngine;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;

/// <summary>
/// Total top-up panel: title, content and the player's grand total, then one row per tier, each
/// placed below the previous one through m_ChargeRewardPos.
/// </summary>
public class ActivityUI_ChargeRewardControl : MonoBehaviour
{
    [SerializeField]
    private ActivityCenterUI_Control m_Control;     // 活动界面控制器
    [SerializeField]
    private Vector3 m_OrgPosition = Vector3.zero;   // 第一条的坐标

    [SerializeField]
    private UILabel m_ActiveTitle;                  // 活动标题
    [SerializeField]
    private UILabel m_ActiveContent;                // 活动正文
    [SerializeField]
    private UILabel m_MyCharge;                     // 累计充值

    [SerializeField]
    private Transform m_Parent;
    [SerializeField]
    private UIDraggablePanel m_RewardPanel;         // 奖励拖动面板
    [SerializeField]
    private UISimpleGrid m_RewardLevGrid;           // 充值等级面板
    [SerializeField]
    private GameObject m_RewardLevPrefab;           // 充值等级条目
    [SerializeField]
    private Transform m_CheckboxRoot;

    public Vector3 m_ChargeRewardPos = Vector3.zero;

    private DragpanelItemCache<ActivityUI_ChargeRewardLevItem> m_ItemCache;

    public void Init(bool reposition)
    {
        // With no info the panel keeps whatever it last showed.
        if (AllActivityData.m_ChargeRewardInfo == null)
        {
            Debug.Log("Init Charge Reward Error: info is null");
            return;
        }

        m_ActiveTitle.text = AllActivityData.m_ChargeRewardInfo.m_strTitle;
        m_ActiveContent.text = AllActivityData.m_ChargeRewardInfo.m_strContent;
        // The tip text gets an empty first argument and the grand total as its second.
        m_MyCharge.text = SystemTips.GetTipsContent("ChargeReward_MyCharge", new string[] { "", AllActivityData.m_ChargeRewardInfo.m_nChargeGrandTotal.ToString() });

        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<ActivityUI_ChargeRewardLevItem>(m_RewardLevPrefab, m_RewardLevGrid);
        }
        // Rows from the previous Init are released first, so OccupyItem hands the same objects out
        // again instead of adding more.
        m_ItemCache.ResetCache();

        // Restarting here on each Init matters: without it, a refresh would lay rows out below
        // where the last layout ended.
        m_ChargeRewardPos = m_OrgPosition;
        for (int i = 0; i < AllActivityData.m_ChargeRewardInfo.m_ListRewardInfo.Count; ++i)
        {
            ActivityUI_ChargeRewardLevItem lev = m_ItemCache.OccupyItem();
            if (lev != null)
            {
                lev.transform.parent = m_Parent;
                // The position is set before SetRewardLevItem. Any height the row reports while
                // being set up therefore moves only the rows after it.
                lev.transform.localPosition = m_ChargeRewardPos;
                lev.transform.localScale = Vector3.one;
                lev.SetRewardLevItem(AllActivityData.m_ChargeRewardInfo.m_ListRewardInfo[i], this, m_CheckboxRoot);
            }
        }

        if (reposition)
        {
            // Scrolls back to the top only when asked; refreshes after a claim pass false.
            m_RewardPanel.ResetPosition();
        }
    }

    /// <summary>
    /// A row reports its height; the next row goes that far below.
    /// </summary>
    public void SetChargeRewardPos(Vector3 offset)
    {
        Vector3 tempPos = m_ChargeRewardPos;
        // Only y is used and it is subtracted, e.g. a y of 0 and an offset y of 120 give -120. The
        // offset's x and z are ignored.
        tempPos.y -= offset.y;
        m_ChargeRewardPos = tempPos;
    }

    /// <summary>
    /// Claims the tier of that index; the answer marks it taken.
    /// </summary>
    public void ClickGetReward(int index)
    {
        // No waiting is started. The success answer reaches the centre's
        // OnGetCumulativeRechargeRewardSuc, which rebuilds this panel without repositioning.
        GameMsg_C2S_GetCumulativeRechargeReward msg = new GameMsg_C2S_GetCumulativeRechargeReward();
        msg.m_nIndex = index;
        NetworkMgr.SendMsg(msg);
    }

    public void OnClickPreview(CItemInfo info)
    {
        if (m_Control != null)
        {
            m_Control.OnClickPreview(info);
        }
    }
}
