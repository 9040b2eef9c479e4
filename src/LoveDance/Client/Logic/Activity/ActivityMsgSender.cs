using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;

namespace LoveDance.Client.Logic.Activity
{
    /// <summary>
    /// The activities' requests to the server.
    /// </summary>
    public class ActivityMsgSender
    {
        /// <summary>
        /// The returning player shares the event to draw its gift (answered by
        /// MSG_S2C_PlayerReturnShareResult).
        /// </summary>
        public static void SendShareStoryReq()
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_PlayerReturnShare());
        }
    }
}
