/*
 * Drives the chat skin picker for one channel. ShowSkin fills the grid with that channel's skins
 * and preselects the current skin. Items ask IsChoose and IsCur to draw their state and call
 * OnChooseSkin when clicked, which refreshes the grid. Confirming sends a change request only when
 * the chosen skin belongs to the channel and differs from the current skin. The server reply then
 * closes the panel on success or shows an error tip keyed by the result code.
 */
using UnityEngine;
using LoveDance.Client.Logic;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Chat;
using LoveDance.Client.Network.Chat;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Network;

public class ChatUI_SkinCtrl : NetMonoBehaviour
{
    [SerializeField]
    OverlappedGrid m_OverlappedGrid = null;

    short m_ChoosedId = 0;
    ChatChannel m_CurChannel;

    public void Start()
    {
        //增加事件监听
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeChatSkin, new NetMsgProcessor(OnChangeChatSkin));
    }

    /// <summary>
    /// 选择项是否选中
    /// </summary>
    public bool IsChoose(short id)
    { 
        return m_ChoosedId == id; 
    }

    /// <summary>
    /// 选择项是否当前
    /// </summary>
    public bool IsCur(short id)
    {
        return ChatData.IsCurSkin(m_CurChannel, id);
    }

    /// <summary>
    /// 选择皮肤
    /// </summary>
    public void OnChooseSkin(short id)
    { 
        // The grid is refreshed only when the choice actually changes, so a repeated click does
        // nothing.
        if (m_ChoosedId != id)
        {
            m_ChoosedId = id;
            if (m_OverlappedGrid != null)
            {
                m_OverlappedGrid.RefreshState();
            }
        }
    }

    /// <summary>
    /// 显示皮肤
    /// </summary>
    public void ShowSkin(ChatChannel curChannel)
    {
        this.gameObject.SetActive(true);
        m_CurChannel = curChannel;
        // The current skin is preselected, so confirming without a change sends nothing.
        m_ChoosedId = ChatData.GetCurSkin(curChannel); // 缺省为当前皮肤
        if (m_OverlappedGrid != null)
        {
            m_OverlappedGrid.RefreshGrid<LoveDance.Client.Data.Chat.CChatSkinInfo>(StaticData.ChatDataMgr.GetSkinListByChannel(curChannel), this);
        }
    }

    /// <summary>
    /// 隐藏皮肤
    /// </summary>
    public void HideObject()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 关闭皮肤界面
    /// </summary>
    void OnClickCloseSkin()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 确认更换皮肤
    /// </summary>
    void OnClickConfirm() 
    {
        // A skin from another channel is rejected locally with a tip instead of being sent.
        if (StaticData.ChatDataMgr.GetSkinChannel(m_ChoosedId) == m_CurChannel)
        {
            // Choosing the skin already in use sends nothing and leaves the panel open.
            if (m_ChoosedId != ChatData.GetCurSkin(m_CurChannel))
            {
                ChatMsgSender.SendChangeChatSkinMsg(m_CurChannel, m_ChoosedId);
            }
        }
        else
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Chat_Skin_Error_InvalidParam"));
        }
    }

    /// <summary>
    /// 更换成功
    /// </summary>
    /// <param name="Msg"></param>
    void OnChangeChatSkin(GameMsgBase Msg)
    {
        GameMsg_S2C_ChangeChatSkin pMsg = Msg as GameMsg_S2C_ChangeChatSkin;
        if (pMsg != null)
        {
            // A result of zero means success; any other code selects the tip "Chat_Skin_Error_"
            // plus the code, for example result 3 gives "Chat_Skin_Error_3".
            if (pMsg.m_nRes == (byte)0)
            {
                this.gameObject.SetActive(false);
            }
            else
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Chat_Skin_Error_" + pMsg.m_nRes));
            }
        }
    }
}
