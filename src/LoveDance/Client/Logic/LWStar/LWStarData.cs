using System.Collections.Generic;
using LoveDance.Client.Network.LWStar;

namespace LoveDance.Client.Logic.LWStar
{
    /// <summary>
    /// The star state the world shortcut reads. Only the medal taken today comes from a
    /// message (through LWStarLogic); the event and promotion flags keep their default state.
    /// </summary>
    public class LWStarData
    {
        //是否有新事件
        public static bool IsHaveNewEvent = false;

        //今日勋章是否已领取
        public static bool IsGainMedal = false;

        //名人堂的角色；名人堂信息的请求没有消息（LWStarMsgSender.SendGetFameOfHallInfoReq），所以为空
        public static List<LWStarRankingInfo> FameRoleInfoList = new List<LWStarRankingInfo>();

        //今日特权已使用次数；没有消息带来，所以为0
        public static int GetPrivilegeUsedCount(byte privilegeID)
        {
            return 0;
        }

        //是否可晋升
        public static bool IsCanPromote()
        {
            return false;
        }
    }
}
