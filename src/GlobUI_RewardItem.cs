/*
 * Shows one reward entry in an overlapped grid. Medal rewards go to a medal widget, and everything
 * else goes to a generic goods widget. Medal details that are not cached locally are requested
 * from the server, and the widget is filled after a short delay. SetOverlappedItemCtrl links the
 * goods widget to the owning control's radio-button root and preview handler.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Logic.Medal;
using LoveDance.Client.Network.Medal;
using System.Collections.Generic;
using UnityEngine;

public class GlobUI_RewardItem : OverlappedItemBase
{
    [SerializeField]
    private GlobUI_GoodsItemEx m_GoodsItem;       //道具控制器
    [SerializeField]
    private UITexture m_Icon;
    [SerializeField]
    private MedalUI_MedalEquipItem m_MedalItem;     // 勋章item
    [SerializeField]
    private MedalGlodIcon m_MedalIcon;          // 勋章icon
    IPreviewControl m_Control = null;

    private object m_ItemData;
    private QuestMedalItem m_MedalInfo;

    public override void InitItem(object data)
    {
        m_ItemData = data;
        RefreshItem();
    }

    public override void RefreshItem()
    {
        if (m_GoodsItem != null)
        {
            // The icon is shown by default and hidden again only for medals.
            UIUtils.SetActive<UITexture>(m_Icon, true);
            if (m_ItemData is QuestMedalItem)
            {
                UIUtils.SetActive<UITexture>(m_Icon, false);
                m_MedalInfo = m_ItemData as QuestMedalItem;
                MedalInfo medalInfo = MedalData.GetMedalInfo(m_MedalInfo.m_MedalId);
                // Sends a request and retries once after 0.05 s. If the info has still not arrived
                // by then, InitMedalItem leaves the medal widget unfilled.
                if (medalInfo == null)
                {
                    // 本地还没有勋章信息，向服务器请求
                    RequestMedalInfo(m_MedalInfo);
                    Invoke("InitMedalItem", 0.05f);
                }
                else
                {
                    InitMedalItem();
                }
            }
            else
            {
                m_GoodsItem.InitGlobItem(m_ItemData);
            }
            // Runs for both medal and goods data.
            m_GoodsItem.ReInitCheckBoxState();
        }
    }

    /// <summary>
    /// 请求勋章info
    /// </summary>
    /// <param name="medalInfo"></param>
    private void RequestMedalInfo(QuestMedalItem medalInfo)
    {
        GameMsg_C2S_GetMedalInfo msg = new GameMsg_C2S_GetMedalInfo()
        {
            m_ListIDs = new List<int>() { medalInfo.m_MedalId }
        };
        // 发送请求消息
        LoveDance.Client.Network.NetworkMgr.SendMsg(msg);
    }


    /// <summary>
    /// Called directly or through Invoke. It reads the medal info again so that it picks up data
    /// that arrived after the request.
    /// </summary>
    private void InitMedalItem()
    {
        if (m_MedalInfo != null)
        {
            MedalInfo medalInfo = MedalData.GetMedalInfo(m_MedalInfo.m_MedalId);
            if (m_MedalItem != null && medalInfo != null)
            {
                m_MedalItem.InitEquipItem(medalInfo);
                m_MedalItem.IsVipReward = m_MedalInfo.m_IsVIP;
            }
        }
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_Control = ctrl as IPreviewControl;
        // Falls back to the first goods widget found in the children when none is assigned.
        if (m_GoodsItem == null)
        {
            m_GoodsItem = GetComponentInChildren<GlobUI_GoodsItemEx>();
        }
        if (m_GoodsItem != null)
        {
            // Both links need ctrl to be an IPreviewControl, such as GlobUI_QuestItem, which
            // passes itself to its reward grid. The radio root also needs a non-null grid.
            if (grid != null && m_Control != null)
            {
                m_GoodsItem.SetRadioButtonRoot(m_Control.RadioButtonRoot());
            }
            if (m_Control != null)
            {
                m_GoodsItem.SetPreviewHandler(m_Control.OnClickPreview);
            }
        }
    }

    public override void DestroyItem()
    {
    }

}
