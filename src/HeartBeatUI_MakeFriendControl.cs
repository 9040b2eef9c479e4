/*
 * Friend prompt filled from the HeartBeatMakeFriendData passed as the window's ExData, with the
 * name tinted by VIP level. View opens the role's info card, and Confirm either requests the
 * friendship or says the role is already a friend. Both Confirm and Cancel close the window.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Friend;
using LoveDance.Client.Network.Friend;

public class HeartBeatUI_MakeFriendControl : UIWnd
{
    [SerializeField] 
    private UILabel m_RoleName;

    private HeartBeatMakeFriendData m_FriendData;

    public override UIFlag UIID
    {
        get { return UIFlag.ui_heartbeatmakefriend; }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        if(wndData != null && wndData.ExData != null)
        {
            m_FriendData = (HeartBeatMakeFriendData)(wndData.ExData);
            m_RoleName.text = m_FriendData.m_FriendName;

            ushort vipLevel = 0;
            // A non-VIP role, or level 0, gets the colour for level 0.
            if (m_FriendData.m_IsVip && m_FriendData.m_VipLev > 0)
            {
                vipLevel = m_FriendData.m_VipLev;
            }
            m_RoleName.color = LoveDance.Client.Logic.VIP.VIPData.GetVIPNameColor(vipLevel);
        }
    }

    void OnClickViewBtn()
    {
        // Relies on m_FriendData having been set by OnShowWnd.
        MainLogic.RequestViewInfocard(m_FriendData.m_FriendID);
    }

    void OnConfirmClick()
    {
        // Only roles not already in the friend list get a request.
        if(!FriendData.IsInFriendList(m_FriendData.m_FriendID))
        {
            MainLogic.RequestAddFriend(new FriendInfo()
            {
                m_nRoleID = m_FriendData.m_FriendID,
                m_strRoleName = m_FriendData.m_FriendName,
                m_nSex = m_FriendData.m_FriendSex,
                m_bIsVIP = m_FriendData.m_IsVip,
                m_nVIPLevel = m_FriendData.m_VipLev,
            });
        }
        else
        {
            string infoContent = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("HeartBeat_FriendAlready");
            LoveDance.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox(infoContent, null);
        }
        UIMgr.HideUI(UIID);
    }

    void OnClickCancelBtn()
    {
        UIMgr.HideUI(UIID);
    }
}
