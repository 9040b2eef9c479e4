/*
 * Fills a returning-player activity panel from an OldUserReturnInfo and stacks its parts from top
 * to bottom. InitData writes the title, the date range and the content text. It then walks a
 * running y offset down from the title's position to place the time label, the content label, the
 * reward grid and the share button in turn, using gaps based on m_FontScale and each label's
 * rendered height. Rewards come from a lazily built widget cache that is reset on every call, so
 * repeated calls reuse the same widgets. Preview clicks on reward items are passed on to the
 * activity center control.
 */
using UnityEngine;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Activity;

public class ActivityUI_OldUserReturnControl : MonoBehaviour {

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
    private UIImageButton m_BtnShare;

    //奖励列表
    [SerializeField]
    private UISimpleGrid m_GridReward;
    [SerializeField]
    private GameObject m_PrefabRewardItem;
    [SerializeField]
    private Transform m_CheckboxRoot;

    /// <summary>
    /// Created on first access through GoodsItemCached; holds the reward widgets built from
    /// m_PrefabRewardItem inside m_GridReward.
    /// </summary>
    private DragpanelItemCache<GlobUI_GoodsItemEx> m_GoodsItemCached;
    [SerializeField]
    private float m_FontScale = 18f;
    /// <summary>
    /// Running y position in the parent's local space; each InitData call restarts it from the
    /// title's y and only moves it downward.
    /// </summary>
    private float m_CurOffset = 0f;
    [SerializeField]
    private Vector3 m_ShiftOffset = Vector3.zero;

    private DragpanelItemCache<GlobUI_GoodsItemEx> GoodsItemCached
    {
        get
        {
            // Built once, and later reads return the same cache, so ResetCache in InitData
            // recycles widgets instead of creating new ones.
            if (m_GoodsItemCached == null)
            {
                m_GoodsItemCached = new DragpanelItemCache<GlobUI_GoodsItemEx>(m_PrefabRewardItem, m_GridReward, m_ShiftOffset);
            }
            return m_GoodsItemCached;
        }
    }

    public void InitData(OldUserReturnInfo dataInfo)
    {
        Vector3 vec = Vector3.zero;
        // With null data, nothing is changed: labels, layout and rewards keep whatever the
        // previous call set.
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

            // Example with the default 18 and the title at y = 0: the time label is placed at y =
            // -36.
            m_CurOffset -= m_FontScale * 2;
            vec = m_ActivityTime.cachedTransform.localPosition;
            vec.y = m_CurOffset;
            m_ActivityTime.cachedTransform.localPosition = vec;

            // relativeSize scaled by localScale gives the label's displayed height, so wrapped
            // multi-line text pushes later items further down; a time label 20 high puts the
            // content at -36 - 20 - 18 = -74.
            m_CurOffset -= Vector3.Scale(m_ActivityTime.relativeSize, m_ActivityTime.cachedTransform.localScale).y;
            m_CurOffset -= m_FontScale;
            vec = m_ActivityContent.cachedTransform.localPosition;
            vec.y = m_CurOffset;
            m_ActivityContent.cachedTransform.localPosition = vec;

            m_CurOffset -= Vector3.Scale(m_ActivityContent.relativeSize, m_ActivityContent.cachedTransform.localScale).y;

            //奖励列表
            m_CurOffset -= m_GridReward.CellHeight / 2f;
            // Half a cell height was subtracted just before, so the grid's origin sits half a row
            // below the content text.
            vec = m_GridReward.transform.localPosition;
            vec.y = m_CurOffset;
            m_GridReward.transform.localPosition = vec;

            // Releases the widgets from the previous call before occupying new ones, so rewards
            // never pile up across calls.
            GoodsItemCached.ResetCache();

            GlobUI_GoodsItemEx goodsItem = null;
            
            // The currency reward is added only when its value is positive, and unlike item
            // rewards it gets no checkbox root or preview handler.
            if(dataInfo.m_RewardItemWithCurrency.CurrencyValue > 0)
            {
                goodsItem = GoodsItemCached.OccupyItem();
                goodsItem.InitGlobItem((ItemNumerical_Type)dataInfo.m_RewardItemWithCurrency.CurrencyType, dataInfo.m_RewardItemWithCurrency.CurrencyValue);
            }

            for (int Loop = 0; Loop < dataInfo.m_RewardItemWithCurrency.m_listRewardItems.Count; Loop++)
            {
                goodsItem = GoodsItemCached.OccupyItem();
                goodsItem.InitGlobItem(dataInfo.m_RewardItemWithCurrency.m_listRewardItems[Loop]);
                goodsItem.SetRadioButtonRoot(m_CheckboxRoot);
                goodsItem.SetPreviewHandler(OnClickPreview);
            }
            // Integer division plus one; with 4 per line, both 4 and 5 items give 2 rows, and 3
            // items give 1.
            int lineNum = GoodsItemCached.ItemList.Count / m_GridReward.MaxPerLine + 1;
            // Moves down half a cell height per row; for example, 2 rows with CellHeight 100
            // subtract 100.
            m_CurOffset -= lineNum* (m_GridReward.CellHeight / 2f);

            m_CurOffset -= m_FontScale * 2;
            vec = m_BtnShare.transform.localPosition;
            vec.y = m_CurOffset;
            m_BtnShare.transform.localPosition = vec;
        }
    }

    private void OnClickShareBtn(GameObject btn)
    {
        // Only sends the request; nothing in this class handles the reply.
        ActivityMsgSender.SendShareStoryReq();
    }

    private void OnClickPreview(CItemInfo info)
    {
        // Does nothing if no activity center control is assigned.
        if (m_Control != null)
        {
            m_Control.OnClickPreview(info);
        }
    }
}
