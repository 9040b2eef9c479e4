/*
 * Keeps a screen listening for server replies that should open another UI, registering one handler
 * per message type in Start. Each handler opens its target with ShowUISync, passing m_PreUIFlag in
 * both flag positions, or shows a tip box when the feature is not open. The music-list reply is
 * acted on only while m_MusicListClicked is set, and the flag is cleared after every such reply.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Logic.CatTreasure;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Logic.LoveFund;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.MusicList;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.MagicArray;
using LoveDance.Client.Logic.Share;

/// <summary>
/// 监听跳转到该界面的消息
/// </summary>
public class GlobUI_ListenJumpMsgControl : NetMonoBehaviour
{
    /// <summary>
    /// Passed to every ShowUISync call in this class.
    /// </summary>
    [SerializeField]
    private UIFlag m_PreUIFlag;
    /// <summary>
    /// Must be true when the open-state reply arrives for the list to open or the not-open tip to
    /// show.
    /// </summary>
    private bool m_MusicListClicked = false;
    private void Start()
    {
        //我的猫窝界面点击领取猫窝，收到success消息时马上跳转界面
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCatTreasureInfoSuc, OpenCatTreasureUI);
        //打开歌单界面
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MusicList_QueryOpen, OnGetMusiclistOpenState);
        //恋爱基金领取状态变更
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_InvestorReceiveStateResult, UpdateReceiveState);
        //打开魔法阵
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncMagicArrayConfig, OnSyncMagicArrayConfig);
        // 打开育儿界面
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetHomeInfoRes, OnGetHomeInfoRes);
    }
    /// <summary>
    /// 关于我的猫窝的
    /// </summary>
    /// <param name="msg"></param>
    private void OpenCatTreasureUI(GameMsgBase msg)
    {
        UIMgr.ShowUISync(UIFlag.ui_cattreasure, m_PreUIFlag, null, m_PreUIFlag);
    }
    /// <summary>
    /// 收到请求，请求完成之后有revdata的回调，必须加判断，只有先点击才会打开
    /// </summary>
    /// <param name="Msg"></param>
    private void OnGetMusiclistOpenState(GameMsgBase Msg)
    {
        if (m_MusicListClicked)
        {
            if (NewGuideData.MusicListIsOpened())
            {
                UIMgr.ShowUISync(UIFlag.ui_musiclist, m_PreUIFlag, null, m_PreUIFlag);
            }
            else
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("MusicList_UnOpen"), null);
            }
        }
        // Cleared whatever the outcome, so a later reply does not open the list unless the flag is
        // set again.
        m_MusicListClicked = false;
    }

    private void UpdateReceiveState(GameMsgBase msg)
    {
        UIMgr.ShowUISync(UIFlag.ui_lovefund, m_PreUIFlag, null, m_PreUIFlag);
        // The fund screen is opened before the receive state is refreshed.
        LoveFundLogic.UpdateReceiveState();
    }

    private void OnSyncMagicArrayConfig(GameMsgBase msg)
    {
        if(MagicArrayData.IsOpen)
        {
            UIMgr.ShowUISync(UIFlag.ui_magicarray, m_PreUIFlag, null, m_PreUIFlag);
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("MagicArray_NotOpen"), null);
        }
    }

    private void OnGetHomeInfoRes(GameMsgBase msg)
    {
        UIMgr.ShowUISync(UIFlag.ui_childhome, m_PreUIFlag, null, m_PreUIFlag);
    }
}
