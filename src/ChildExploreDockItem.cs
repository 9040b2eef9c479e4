/*
 * Shows one dock slot on the exploration map. InitDock, called from ChildExploreCtrl.RefreshMap,
 * stores the dock and the window and sets the state sprite. A click on the slot asks the server
 * for that task's explore info, and the window opens the detail panel from the reply.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.ChildExplore;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Logic;

public class ChildExploreDockItem : MonoBehaviour {

    [SerializeField]
    UISprite m_ExploreState;

    ChildExploreDock m_CurDock;

    ChildExploreCtrl m_Ctrl;
    // Use this for initialization
	public void InitDock(ChildExploreDock dock,object ctrl)
    {
        m_CurDock = dock;
        // A ctrl that is not a ChildExploreCtrl leaves m_Ctrl null.
        m_Ctrl = ctrl as ChildExploreCtrl;
        // A null dock keeps the previous sprite.
        if (dock!=null)
        {
            m_ExploreState.spriteName = GetSpriteByState(dock.m_State);
        }
    }

    string GetSpriteByState(ChildExploreState state)
    {
        // Any state not listed falls back to the NotDo sprite.
        string strSprite = "tansuo";
        switch (state)
        {
            case ChildExploreState.NotDo:
                strSprite = "tansuo";
                break;
            case ChildExploreState.Doing:
                strSprite = "tansuozhong";
                break;
            case ChildExploreState.Complete:
                strSprite = "wancheng";
                break;
            default:
                break;
        }
        return strSprite;
    }

    /// <summary>
    /// 打开探索界面
    /// </summary>
    void OnClockDock()
    {
        // Nothing is sent until InitDock has given this slot a dock.
        if (m_CurDock!=null)
        {
            MsgSender.SendMsg<GameMSG_C2S_GetChildExploreInfo>(delegate(GameMSG_C2S_GetChildExploreInfo msg)
            {
                if (msg != null)
                {
                    msg.m_nTaskID = m_CurDock.m_TaskID;
                }
            }, GameMsgType.MSG_S2C_GetChildExploreInfo);//请求该宝宝探索信息
        }
    }
}
