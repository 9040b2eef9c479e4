using System.Collections.Generic;
using LoveDance.Client.Network.LWStar;
using LoveDance.Client.Data.Item;

namespace LoveDance.Client.Logic.LWStar
{
    /// <summary>
    /// The star state the world shortcut reads. The medal taken today and the charm level come
    /// from messages (through LWStarLogic); the event and promotion flags keep their default state.
    /// </summary>
    public class LWStarData
    {
        //是否有新事件
        public static bool IsHaveNewEvent = false;

        //今日勋章是否已领取
        public static bool IsGainMedal = false;

        //名人堂的角色；没有消息带来名人堂信息（请求见LWStarMsgSender.SendGetFameOfHallInfoReq），所以为空
        public static List<LWStarRankingInfo> FameRoleInfoList = new List<LWStarRankingInfo>();

        //今日特权已使用次数；没有消息带来，所以为0
        public static int GetPrivilegeUsedCount(byte privilegeID)
        {
            return 0;
        }

        //魅力等级（LWStarLogic按同步魅力的消息设置）
        public static int CharmLevel = 0;

        //兑换用的勋章道具；没有表或消息指出是哪个道具，所以是空的道具
        public static CItemInfo ExchangeNeedItem = new CItemInfo();

        private static List<uint> s_Exchanged = new List<uint>();

        //永久兑换到的物品
        public static void AddExchanged(uint itemID)
        {
            if (!s_Exchanged.Contains(itemID))
            {
                s_Exchanged.Add(itemID);
            }
        }

        public static bool IsExchanged(uint itemID)
        {
            return s_Exchanged.Contains(itemID);
        }

        //服饰中是否有主角不能穿的：ID不为0而背包中没有未过期的这件
        public static bool IsHaveUselessCloth(List<uint> clothIDList)
        {
            PlayerBase mainPlayer = CommonLogicData.MainPlayer;
            for (int i = 0; i < clothIDList.Count; i++)
            {
                if (clothIDList[i] != 0
                    && (mainPlayer == null || mainPlayer.RoleItem.GetAllItemTotalCount(clothIDList[i]) == 0))
                {
                    return true;
                }
            }
            return false;
        }

        //是否可晋升
        public static bool IsCanPromote()
        {
            return false;
        }
    }
}
