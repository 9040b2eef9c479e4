using UnityEngine;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.GrowMonthCard;
using LoveDance.Client.Network;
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
    /// 充值：交给平台的支付。未实名的8岁以下玩家不能充值。
    /// </summary>
    public static void RequestRecharge()
    {
        AntiAddictionRechargeInfo rechargeInfo = GrowMonthCardData.m_SelfRechargeInfo;
        if (rechargeInfo != null && !rechargeInfo.m_bAdult && rechargeInfo.m_nAge < 8)
        {
            Debug.Log("MainLogic.RequestRecharge refused: the player is under 8 and not verified");
            return;
        }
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
}
