/*
 * Builds the hourly-online activity page from AllActivityData.m_HourlyOnlineInfo: title and body
 * text, a title entry added to the grid, then one ActivityUI_HourlyOnlineItem per reward entry.
 * Rows stack by means of the shared cursor m_RewardPos. Each row is placed at the cursor and then,
 * inside SetItemInfo, calls SetRewardPos to move the cursor below itself. When consecutive entries
 * share a date range, the repeated date label is hidden.
 */
using UnityEngine;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Data.Item;
using System;

public class ActivityUI_HourlyOnlineControl : MonoBehaviour
{
    [SerializeField]
    private ActivityCenterUI_Control m_Control;     // 主面板控制器

    [SerializeField]
    private UILabel m_ActiveTitle;                  // 活动标题
    [SerializeField]
    private UILabel m_ActiveContent;                // 活动正文

    [SerializeField]
    private Transform m_Parent;                     // 父节点
    [SerializeField]
    private UIDraggablePanel m_RewardPanel;          // 滑动面板
    [SerializeField]
    private UISimpleGrid m_RewardGrid;              // 奖励面板

    [SerializeField]
    private GameObject m_ActivityTitle;             // 活动标题条目
    [SerializeField]
    private GameObject m_PrefabItem;                // 奖励条目
    [SerializeField]
    private Transform m_CheckboxRoot;

    private DragpanelItemCache<ActivityUI_HourlyOnlineItem> m_ItemCache;    // 面板缓存器

    /// <summary>
    /// The cursor's start on every build. It is private, not serialized and set only here, so it
    /// stays at the origin.
    /// </summary>
    private Vector3 m_OrgPosition = new Vector3( 0.0f, 0.0f, 0.0f);     // 活动界面坐标，基于大面板

    /// <summary>
    /// Where the next reward row goes; SetRewardPos moves it down by each row's height.
    /// </summary>
    public Vector3 m_RewardPos = Vector3.zero;                          // 当前奖励节点局部坐标
    
    public void InitHourlyOnline(bool reposition)
    {
        if (AllActivityData.m_HourlyOnlineInfo == null)
        {
            Debug.Log("Init Hourly Online Error: info is null");
            return;
        }

        m_ActiveTitle.text = AllActivityData.m_HourlyOnlineInfo.m_strTitle;
        m_ActiveContent.text = AllActivityData.m_HourlyOnlineInfo.m_strContent;

        m_RewardGrid.AddItemToGrid(m_ActivityTitle);
        m_ActivityTitle.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        // Reset on each build so offsets from the previous build do not accumulate.
        m_RewardPos = m_OrgPosition;

        SetRewardInfo(reposition);
    }

    /// <summary>
    /// 设置面板坐标，基于 m_RewardPos .
    /// <param name="offset">设置偏移</param>
    /// </summary>
    public void SetRewardPos(Vector3 offset)
    {
        Vector3 tempPos = m_RewardPos;

        // Only y is used, and it is subtracted, so a positive row height moves the cursor down.
        tempPos.y -= offset.y;

        m_RewardPos = tempPos;

    }

    /// <summary>
    /// 设置奖励信息
    /// <param name="reposition"> true：回到顶部  false：保持当前位置 </param>
    /// </summary>
    private void SetRewardInfo(bool reposition)
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<ActivityUI_HourlyOnlineItem>(m_PrefabItem, m_RewardGrid);
        }

        // Reset so a rebuild reuses the previous rows instead of adding new ones.
        m_ItemCache.ResetCache();

        // Both start as the default DateTime, so the first entry shows its dates unless its range
        // equals that default.
        DateTime tmStart = new DateTime();
        DateTime tmEnd = new DateTime();

        for (int i = 0; i < AllActivityData.m_HourlyOnlineInfo.m_ListHourlyOnlineInfo.Count; ++i)
        {
            ActivityUI_HourlyOnlineItem reward = m_ItemCache.OccupyItem();

            if (reward != null)
            {
                reward.transform.parent = m_Parent;
                // Placed before SetItemInfo, which then moves the cursor for the next row.
                reward.transform.localPosition = m_RewardPos;
                reward.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f);

                bool bShowDateTime = true;
                HourlyOnlineItem info = AllActivityData.m_HourlyOnlineInfo.m_ListHourlyOnlineInfo[i];
                if (info != null)
                {
                    // A row with the same start and end as the previous entry hides its date. For
                    // example, three entries sharing one range show the date only on the first.
                    if ( tmStart == info.m_datetimeStart && tmEnd == info.m_datetimeEnd  )
                    {
                        bShowDateTime = false;
                    }
                }
                // Remembered for the comparison with the next entry.
                tmStart = info.m_datetimeStart;
                tmEnd = info.m_datetimeEnd;

                reward.SetItemInfo(info, this, bShowDateTime, m_CheckboxRoot);
            }
        }
        if (reposition)
        {
            m_RewardPanel.ResetPosition();
        }
    }
    /// <summary>
    /// 点击物品展示
    /// </summary>
    public void OnClickPreview(CItemInfo info)
    {
        if(m_Control != null)
        {
            m_Control.OnClickPreview(info);
        }
    }
}
