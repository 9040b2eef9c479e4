using LoveDance.Client.Network;
using LoveDance.Client.Network.LWStar;

namespace LoveDance.Client.Logic.LWStar
{
    public class LWStarMsgSender
    {
        /// <summary>
        /// Asks for the hall of fame info.
        /// </summary>
        public static void SendGetFameOfHallInfoReq()
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_LWStar_GetFameOfHallInfo());
        }

        /// <summary>
        /// Asks for the star privileges.
        /// </summary>
        public static void SendGetPrivilegeInfoReq()
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_LWStar_GetPrivilegeInfo());
        }

        /// <summary>
        /// Uses a privilege on a role.
        /// </summary>
        public static void SendUsePrivilege(byte privilegeID, uint roleID)
        {
            GameMsg_C2S_LWStar_UsePrivilege msg = new GameMsg_C2S_LWStar_UsePrivilege();
            msg.m_PrivilegeID = privilegeID;
            msg.m_RoleID = roleID;
            NetworkMgr.SendMsg(msg);
        }

        /// <summary>
        /// Asks for the medal exchange's clothes (answered by MSG_S2C_LWStar_GetExchangeClothRes).
        /// </summary>
        public static void SendGetExchangeClothReq()
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_LWStar_GetExchangeCloth());
        }

        /// <summary>
        /// Exchanges medals for the item at the index of the suit (answered by
        /// MSG_S2C_LWStar_ExchangeRes).
        /// </summary>
        public static void SendExchangeReq(ushort index)
        {
            GameMsg_C2S_LWStar_Exchange msg = new GameMsg_C2S_LWStar_Exchange();
            msg.m_Index = index;
            NetworkMgr.SendMsg(msg);
        }

        /// <summary>
        /// Takes today's medals (answered by MSG_S2C_LWStar_GetMedalRes).
        /// </summary>
        public static void SendGetMedalReq()
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_LWStar_GetMedal());
        }
    }
}
