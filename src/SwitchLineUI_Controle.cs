/*
 * Window for switching server lines. Showing it sends a request for all line info and starts a
 * wait. The reply handler, registered in Start, stores the list in SwitchLineData and makes the
 * line list rebuild. Line items call RequestSwitchLine, which sends a switch only for a line other
 * than the current one and then waits for either the switch response or the role-creation message.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Network;
using LoveDance.Client.Network.SwitchLine;
using LoveDance.Client.Logic.SwitchLine;
using UnityEngine;
using LoveDance.Client.Logic.Chat;

/// <summary>
/// 切换分线界面
/// </summary>
public class SwitchLineUI_Controle : UIWnd
{
    [SerializeField]
    SwitchLineUI_LineList m_LineList;
    public override UIFlag UIID
    {
        get { return UIFlag.ui_switchline; }
    }

    void Start()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_Account_S2C_GetGameServersInfoRes, OnGetAllLineInfo);
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        this.RequestAllLineInfo();
    }

    void RequestAllLineInfo()
    {
        GameMsg_Account_C2S_GetGameServersInfo msg = new GameMsg_Account_C2S_GetGameServersInfo();
        NetworkMgr.SendMsg(msg);
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_Account_S2C_GetGameServersInfoRes);
    }

    public void RequestSwitchLine(int lineId)
    {
		if (lineId != SwitchLineData.m_CurrentLineID)
		{
        	GameMsg_C2S_SwitchLine msg = new GameMsg_C2S_SwitchLine();
        	msg.m_LineId = lineId;
        	NetworkMgr.SendMsg(msg);
        	MsgWaitMgr.StartWaiting(new GameMsgType[]{GameMsgType.MSG_S2C_SwitchLineRes, GameMsgType.MSG_S2C_CreateRoleSuc});

            // Chat auto-speech is saved and the first-enter flag is set right after sending,
            // before the server answers.
            ChatData.SaveAutoSpeech();
            MainLogic.FirstEnterWorld = true;
		}
       
    }

    void OnGetAllLineInfo(GameMsgBase msg)
    {
        GameMsg_Account_S2C_GetGameServersInfoRes ack = msg as GameMsg_Account_S2C_GetGameServersInfoRes;
        // Messages that are not a server-info reply are ignored.
        if (ack != null)
        {
            SwitchLineData.SetGameServerInfosList(ack);
            m_LineList.InitLineList();
        }
    }

    void OnClickCloseBtn()
    {
        UIMgr.CloseUI(this);
    }

}
