/*
 * Builds the online-time reward panel with the same running-position layout as the top-up panel.
 * Init resets the row pool and m_RewardPos, then places one row per entry of
 * m_OnLineTimeInfo.m_ListOnLineTimeItem. Rows move the position down through SetRewardPos.
 */
using UnityEngine;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Data.Item;

//在线有礼面板：每一步一条，逐条往下排
public class ActivityUI_OnLineTimeRewardControl : MonoBehaviour
{
    [SerializeField]
    ActivityCenterUI_Control m_Control;
    [SerializeField]
    Vector3 m_OrgPosition = Vector3.zero;
    [SerializeField]
    Transform m_Parent;
    [SerializeField]
    UIDraggablePanel m_RewardPanel;
    [SerializeField]
    UISimpleGrid m_RewardGrid;
    [SerializeField]
    GameObject m_RewardPrefab;
    [SerializeField]
    Transform m_CheckboxRoot;

    public Vector3 m_RewardPos = Vector3.zero;

    private DragpanelItemCache<ActivityUI_OnLineTimeRewardItem> m_ItemCache;

    public void Init(bool reposition)
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<ActivityUI_OnLineTimeRewardItem>(m_RewardPrefab, m_RewardGrid);
        }
        m_ItemCache.ResetCache();

        m_RewardPos = m_OrgPosition;
        // This requires AllActivityData.m_OnLineTimeInfo and its list to be set; there is no
        // empty-data early return as in the top-up panel.
        for (int i = 0; i < AllActivityData.m_OnLineTimeInfo.m_ListOnLineTimeItem.Count; i++)
        {
            ActivityUI_OnLineTimeRewardItem item = m_ItemCache.OccupyItem();
            if (item != null)
            {
                item.transform.parent = m_Parent;
                // Each row is placed where the earlier rows' reported heights have moved
                // m_RewardPos.
                item.transform.localPosition = m_RewardPos;
                item.transform.localScale = Vector3.one;
                item.SetRewardItem(AllActivityData.m_OnLineTimeInfo.m_ListOnLineTimeItem[i], this, m_CheckboxRoot);
            }
        }

        if (reposition)
        {
            m_RewardPanel.ResetPosition();
        }
    }

    //一条报出自己的高度，下一条排在它下面
    public void SetRewardPos(Vector3 offset)
    {
        Vector3 tempPos = m_RewardPos;
        // Subtracts only y, e.g. -120 with an offset y of 80 becomes -200.
        tempPos.y -= offset.y;
        m_RewardPos = tempPos;
    }

    //领取当前一步的奖励
    public void ClickGetReward()
    {
        // The message carries no index. Its success answer, MSG_S2C_GetOnlineRewardSuc, makes the
        // activity centre rebuild this panel without repositioning.
        NetworkMgr.SendMsg(new GameMsg_C2S_GetOnlineReward());
    }

    public void OnClickPreview(CItemInfo info)
    {
        if (m_Control != null)
        {
            m_Control.OnClickPreview(info);
        }
    }
}
