/*
 * Lays out the plain-text promotion page. It shows the title and content, then stacks one
 * reward-level item below the content for each entry of
 * AllActivityData.m_PlainTextInfo.m_ListRewardInfo. m_ItemRewardPos acts as the shared cursor:
 * SetOrgPosition sets it under the text, each level item is placed at it, and each item then
 * lowers it by its own height through SetItemRewardPos.
 */
using UnityEngine;

using LoveDance.Client.Network;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Data.Item;

//促销列表
public class ActivityUI_PlainTextControl : MonoBehaviour
{
    [SerializeField]
    ActivityCenterUI_Control            m_Control;

    [SerializeField]
    Transform                           m_CheckboxRoot;	    //活动子项复选框对象挂载点
    [SerializeField]
    UILabel                             m_ActiveTitle;
    [SerializeField]
    UILabel                             m_ActiveContent;     
    [SerializeField]
    Transform                           m_Parent;
    [SerializeField]
    UIDraggablePanel                    m_RewardPanel;	        // 促销界面等级滚动列表
    [SerializeField]
    UISimpleGrid                        m_RewardLevGrid;	    // 促销界面等级网格
    [SerializeField]
    GameObject                          m_RewardLevTitle;
    [SerializeField]
    GameObject                          m_RewardLevPrefab;	    // 促销界面等级项预设

    DragpanelItemCache<ActivityUI_PlainTextLevItem>            m_ItemCache;     // 奖励等级缓存

    public Vector3                      m_ItemRewardPos = Vector3.zero;

    //初始化memo奖励item
    public void InitItemReward()
    {
        if (AllActivityData.m_PlainTextInfo == null)
        {
            Debug.Log("Init Item Reward Error: info is null");
            return;
        }

        m_ActiveTitle.text = AllActivityData.m_PlainTextInfo.m_Title;
        m_ActiveContent.text = AllActivityData.m_PlainTextInfo.m_Content;

        // The level title object is added to the grid first, and its scale is reset to 1.
        m_RewardLevGrid.AddItemToGrid(m_RewardLevTitle);
        m_RewardLevTitle.transform.localScale = new Vector3(1, 1, 1);

        // This must follow the content text assignment, because the start position is measured
        // from that text.
        SetOrgPosition();

        SetRewardLevInfo();
    }

    /// <summary>
    /// The offset is subtracted, so a level item reporting a height of 190 moves the next item from
    /// y -200 to -390.
    /// </summary>
    public void SetItemRewardPos(Vector3 offset)
    {
        Vector3 rewardPos = m_ItemRewardPos;

        rewardPos.y -= offset.y; 

        m_ItemRewardPos = rewardPos;
    }

    private void SetOrgPosition()
    {
        int lineCnt = 0;
        string str = m_ActiveContent.text;
        //找出总行数
        string[] lines = str.Split('\n');
        int len = lines.Length;
        for (int i = 0; i < len; i++)
        {
            string line = lines[i];
            Vector2 v1 = Vector2.zero;
            if(!string.IsNullOrEmpty(line))
            {
                v1 = m_ActiveContent.font.CalculatePrintedSize(line, m_ActiveContent.supportEncoding, m_ActiveContent.symbolStyle);
            }
            else
            {
                v1 = Vector2.one;
            }
            // Each source line counts as its printed width times scale over lineWidth, rounded up:
            // 650 against a lineWidth of 300 gives 3 lines, and exactly 600 gives 2; an empty line
            // is measured as width 1, so it normally still counts as a line.
            int curLen = ((v1.x * m_ActiveContent.cachedTransform.localScale.x % m_ActiveContent.lineWidth == 0)) ? (int)(v1.x * m_ActiveContent.cachedTransform.localScale.x / m_ActiveContent.lineWidth) : (int)(v1.x * m_ActiveContent.cachedTransform.localScale.x / m_ActiveContent.lineWidth + 1);

            lineCnt += curLen;
        }

        // Each wrapped line is taken as scale.y tall: content at y 100 with 3 lines and scale.y 20
        // gives 40, and the cursor starts 30 lower, at 10.
        float tempCacu = m_ActiveContent.transform.localPosition.y - (lineCnt) * m_ActiveContent.cachedTransform.localScale.y;
        m_ItemRewardPos = new Vector3(0f, tempCacu - 30f, 0f);
    }

    /// <summary>
    /// This is handed to each level item as the preview handler for its goods cells, and it does
    /// nothing when no center control is set.
    /// </summary>
    public void OnClickPreview(CItemInfo info)
    {
        if (m_Control != null)
        {
            m_Control.OnClickPreview(info);
        }
    }

    private void SetRewardLevInfo()
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<ActivityUI_PlainTextLevItem>(m_RewardLevPrefab, m_RewardLevGrid);
        }
        m_ItemCache.ResetCache();

        for (int i = 0; i < AllActivityData.m_PlainTextInfo.m_ListRewardInfo.Count; ++i)
        {
            ActivityUI_PlainTextLevItem levItem = m_ItemCache.OccupyItem();
            if (levItem != null)
            {
                // Each level item is reparented and placed at the current cursor before
                // SetRewardLevItem runs; that call then lowers the cursor for the next item.
                levItem.transform.parent = m_Parent;
                levItem.transform.localPosition = m_ItemRewardPos;
                levItem.transform.localScale = new Vector3(1, 1, 1);

                levItem.SetRewardLevItem(AllActivityData.m_PlainTextInfo.m_ListRewardInfo[i], this, m_CheckboxRoot);
            }
        }

        m_RewardPanel.ResetPosition();
    }
}
