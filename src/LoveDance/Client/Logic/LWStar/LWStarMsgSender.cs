namespace LoveDance.Client.Logic.LWStar
{
    public class LWStarMsgSender
    {
        /// <summary>
        /// Asks for the hall of fame info. No message carries this request, so nothing
        /// is sent.
        /// </summary>
        public static void SendGetFameOfHallInfoReq()
        {
        }

        /// <summary>
        /// Asks for the star privileges. No message carries this request, so nothing is sent.
        /// </summary>
        public static void SendGetPrivilegeInfoReq()
        {
        }

        /// <summary>
        /// Uses a privilege on a role. No message carries this request, so nothing is sent.
        /// </summary>
        public static void SendUsePrivilege(byte privilegeID, uint roleID)
        {
        }

        /// <summary>
        /// Asks for the medal exchange's clothes (answered by MSG_S2C_LWStar_GetExchangeClothRes).
        /// No message carries this request, so nothing is sent.
        /// </summary>
        public static void SendGetExchangeClothReq()
        {
        }

        /// <summary>
        /// Exchanges medals for the item at the index of the suit (answered by
        /// MSG_S2C_LWStar_ExchangeRes). No message carries this request, so nothing is sent.
        /// </summary>
        public static void SendExchangeReq(ushort index)
        {
        }

        /// <summary>
        /// Takes today's medals (answered by MSG_S2C_LWStar_GetMedalRes). No message carries this
        /// request, so nothing is sent.
        /// </summary>
        public static void SendGetMedalReq()
        {
        }
    }
}
