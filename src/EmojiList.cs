/*
 * Drives the emoji menu. Opening it fills the grid with every big-emoji entry, and a successful
 * server reply to an emoji send starts a shared cooldown shown on all items. The cooldown value
 * falls from 1 to 0 in FixedUpdate over ChatData.s_EmojiCoolDownTime seconds. Each step, the value
 * is pushed to every EmojiItem through SetArgus.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Data.BigEmoji;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.Chat;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Chat;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Loading;


public class EmojiList : NetMonoBehaviour
{
    #region UI控件
    [SerializeField]
    private OverlappedGrid m_OverlapGrid;
    [SerializeField]
    private GameObject m_Menu;
    [SerializeField]
    private PlayMakerFSM m_Fsm;
    #endregion

    private bool m_Cooldowning = false;
    private float m_CoolDownValue = 1f;
    private float m_DeltaAmount;
    private EmojiItem[] items;
    private float m_Interval;

    private void Start()
    {
        // Number of fixed steps in one cooldown. For example, 3 s with a 0.02 s fixed step gives
        // 150 steps, so m_Interval is 1/150 per step.
        m_DeltaAmount = ChatData.s_EmojiCoolDownTime / Time.fixedDeltaTime;
        m_Interval = 1/m_DeltaAmount;
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendHeadEmoji, OnSendHeadEmojiRes);
    }

    private void FixedUpdate()
    {
        if (m_Cooldowning)
        {
            m_CoolDownValue -= m_Interval;
            // On reaching zero the value resets to 1, so the last SetArgus call hides the overlays
            // with a full fill ready for the next cooldown.
            m_Cooldowning = m_CoolDownValue > 0;
            if (!m_Cooldowning)
            {
                m_CoolDownValue = 1;
            }
            if (items != null)
            {
                for (int i = 0, length = items.Length; i < length; i++)
                {
                    items[i].SetArgus(m_CoolDownValue, m_Cooldowning);
                }
            }
        }
    }

    public void HideMenuPanel()
    {
        if (m_Fsm != null)
        {
            m_Fsm.SendEvent("Hide");
        }
    }

    private void OnClickEmoji()
    {
        m_Cooldowning = true;
        HideMenuPanel();
    }

    private void OnClickMenuBtn()
    {
        if (m_OverlapGrid != null)
        {
            m_OverlapGrid.RefreshGrid<CBigEmojiInfo>(BigEmojiDataMgr.EmojiInfoList);
        }
        // Collected after the refresh, inactive children included, so FixedUpdate reaches every
        // item the grid created.
        items = GetComponentsInChildren<EmojiItem>(true);
    }

    private void OnSendHeadEmojiRes(GameMsgBase msg)
    {
        GameMSG_S2C_SendHeadEmoji response = msg as GameMSG_S2C_SendHeadEmoji;
        if (response != null)
        {
            if (response.m_Error > 0)
            {
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("Room_EmojiLoading"));
            }
            else
            {
                OnClickEmoji();
            }
        }
    }
}
