/*
 * Fills an invite-and-share activity panel: the title, the date range, the content and the invite
 * count, followed by a vertical list of reward rows. InitData first hides every previously shown
 * reward row. It then walks a running y offset down from the title, placing each label through
 * CalculationCurOffset and then each reward row below the labels. Reward rows are kept in
 * m_listRewardItem, and later calls reuse them by index, creating new ones from the prefab only
 * when the list is too short. Rows are handed this control, and OnClickPreview passes previews on
 * to the activity center control.
 */
using UnityEngine;
using LoveDance.Client.Network.Activity;
using System.Collections.Generic;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Common;

public class ActivityUI_OldUserShareControl : MonoBehaviour {

    //活动数据
    [SerializeField]
    private ActivityCenterUI_Control m_Control;

    [SerializeField]
    private UILabel m_ActivityTitle;
    [SerializeField]
    private UILabel m_ActivityTime;
    [SerializeField]
    private UILabel m_ActivityContent;
    [SerializeField]
    private UILabel m_ActivityInviteCount;

    [SerializeField]
    private GameObject m_PrefabOldUserRewardItem;
    [SerializeField]
    private Transform m_PrefabParent;
    /// <summary>
    /// Grows but never shrinks; it is created on the first Reset, and rows from earlier calls stay
    /// hidden until a later call reuses them.
    /// </summary>
    private List<ActivitUI_OldUserShareRewardItem> m_listRewardItem;

    [SerializeField]
    private Transform m_CheckboxRoot;
    
    [SerializeField]
    private float m_FontScale = 18f;
    private float m_CurOffset = 0f;
    [SerializeField]
    private Vector3 m_ShiftOffset = Vector3.zero;

    public void InitData(OldUserInviteShareInfo dataInfo)
    {
        // Runs before the null check, so even null data hides the old rewards and makes sure the
        // list exists.
        Reset();//隐藏清空之前的奖励
        Vector3 vec = Vector3.zero;
        if (dataInfo != null)
        {
            m_CurOffset = m_ActivityTitle.cachedTransform.localPosition.y;
            //活动标题
            m_ActivityTitle.text = dataInfo.m_strActivityTitle;
            //活动时间
            m_ActivityTime.text = dataInfo.m_nEndTime == -1 ? SystemTips.GetTipsContent("Activity_OldUserReturn_TimeDes") :
                SystemTips.GetTipsContent("Activity_OldUserReturn_TimeCD",
                    new string[]{ null, CommonFunc.GetDateTimeByUnsignedInt32From1970((uint)dataInfo.m_nBeginTime).ToString("yyyy-MM-dd"),
                        CommonFunc.GetDateTimeByUnsignedInt32From1970((uint)dataInfo.m_nEndTime).ToString("yyyy-MM-dd") });
            //活动内容
            m_ActivityContent.text = dataInfo.m_strActivityContent;
            //邀请进度
            UIUtils.LabelShow(m_ActivityInviteCount, "Activity_OldUserInvite_CountTip", dataInfo.m_nHasInviteCount);

            // Example with FontScale 18 and the title at y = 0: the time label lands at -36.
            m_CurOffset -= m_FontScale * 2;

            // Each call places one label and then moves down by its height plus one font unit;
            // with heights 20, 40 and 20 the labels land at -36, -74 and -132, leaving the offset
            // at -170.
            CalculationCurOffset(m_ActivityTime);
            CalculationCurOffset(m_ActivityContent);
            CalculationCurOffset(m_ActivityInviteCount);

            // Takes back the gap added after the last label, so in the example the rewards start
            // from -152.
            m_CurOffset += m_FontScale;

            GameObject objItemReward = null;
            ActivitUI_OldUserShareRewardItem rewardItem = null;
            // Counted before the loop, so rows added in this call are never treated as reusable
            // within the same call.
            int listCount = m_listRewardItem.Count;
            for (int Loop = 0; Loop < dataInfo.m_listInviteShareReward.Count; Loop++)
            {
                // Null rewards are skipped, but the index still advances, so the cached row at
                // that index stays hidden.
                if (dataInfo.m_listInviteShareReward[Loop] == null)
                {
                    continue;
                }
                // Cached rows are matched to rewards by list index.
                if (Loop < listCount)
                {
                    rewardItem = m_listRewardItem[Loop];
                }
                else
                {
                    
                    // New rows are created from the prefab, and the reward component is added if
                    // the prefab lacks it.
                    objItemReward = Instantiate(m_PrefabOldUserRewardItem) as GameObject;
                    rewardItem = objItemReward.GetComponent<ActivitUI_OldUserShareRewardItem>();
                    if (rewardItem == null)
                    {
                        rewardItem = objItemReward.AddComponent<ActivitUI_OldUserShareRewardItem>();
                    }
                    GlobalFunc.SetFont(objItemReward);
                    m_listRewardItem.Add(rewardItem);
                }
                // The first-line offset is applied only when index 0 holds a reward, because a
                // null first entry skips this step.
                if (Loop == 0)
                {
                    m_CurOffset -= rewardItem.FirstLineOffset;
                }
                if (rewardItem != null)
                {
                    rewardItem.transform.parent = m_PrefabParent;
                    rewardItem.transform.localScale = Vector3.one;
                    // m_ShiftOffset is added to each position but not to the running offset, so
                    // the shift does not build up from row to row.
                    rewardItem.transform.localPosition = new Vector3(0, m_CurOffset, 0)+ m_ShiftOffset;
                    rewardItem.Init(Loop, dataInfo.m_listInviteShareReward[Loop], this, m_CheckboxRoot);
                    // The next row starts directly below this one by its ItemHeight.
                    m_CurOffset -= rewardItem.ItemHeight;
                }
            }
        }
    }

    //隐藏清空之前的奖励
    private void Reset()
    {
        if (m_listRewardItem == null)
        {
            m_listRewardItem = new List<ActivitUI_OldUserShareRewardItem>();
        }
        // Rows are only hidden, not destroyed, so InitData can reuse them.
        for (int Loop = 0; Loop < m_listRewardItem.Count; Loop++)
        {
            m_listRewardItem[Loop].Hide();
        }
    }

    private void CalculationCurOffset(UILabel label)
    {
        // An unassigned label is skipped and adds no space.
        if (label != null)
        {
            Vector3 vec = Vector3.zero;
            vec = label.cachedTransform.localPosition;
            vec.y = m_CurOffset;
            label.cachedTransform.localPosition = vec;

            // Moves down by the label's displayed height (relativeSize times scale) plus one font
            // unit of gap.
            m_CurOffset -= Vector3.Scale(label.relativeSize, label.cachedTransform.localScale).y;
            m_CurOffset -= m_FontScale;
        }
    }

    public void OnClickPreview(CItemInfo info)
    {
        // Ignored when no activity center control is assigned.
        if (m_Control != null)
        {
            m_Control.OnClickPreview(info);
        }
    }
}
