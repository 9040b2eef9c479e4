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
    }
}
