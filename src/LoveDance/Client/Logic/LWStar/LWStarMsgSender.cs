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
    }
}
