/*
 * Static requests shared by several screens. Recharge goes through the platform call with the main
 * player's ID as its only argument, while viewing a card or adding a friend each sends one message
 * to the server.
 */
using LoveDance.Client.Logic;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Friend;
using LoveDance.Client.Network.Wedding;

/// <summary>
/// 游戏主逻辑中各界面共用的请求
/// </summary>
public static class MainLogic
{
    /// <summary>
    /// 是否是登录后第一次进入世界
    /// </summary>
    public static bool FirstEnterWorld = false;

    /// <summary>
    /// 充值：交给平台的支付。
    /// </summary>
    public static void RequestRecharge()
    {
        // "Recharge" is one of PCommonLogic's pay methods, so this goes to the billing service and
        // is not just logged.
        PCommonLogic.CallPlatformMethod("Recharge", new string[] { CommonLogicData.MainPlayerID.ToString() });
    }

    /// <summary>
    /// 查看玩家资料：向服务器要这个玩家的信息，回复到达后资料界面显示
    /// </summary>
    public static void RequestViewInfocard(uint roleID)
    {
        GameMsg_C2S_GetPersonInfo msg = new GameMsg_C2S_GetPersonInfo();
        msg.m_RoleID = roleID;
        NetworkMgr.SendMsg(msg);
    }

    /// <summary>
    /// 请求加一个玩家为好友，并提示结果
    /// </summary>
    public static void RequestAddFriend(FriendInfo friendInfo)
    {
        // Passes showTips as true.
        RequestAddFriend(friendInfo, true);
    }

    /// <summary>
    /// 加好友：请求服务器把这个玩家加为好友
    /// </summary>
    public static void RequestAddFriend(FriendInfo friendInfo, bool showTips)
    {
        GameMsg_C2S_AddFriend msg = new GameMsg_C2S_AddFriend();
        msg.m_nRoleID = friendInfo.m_nRoleID;
        NetworkMgr.SendMsg(msg);
    }
}
