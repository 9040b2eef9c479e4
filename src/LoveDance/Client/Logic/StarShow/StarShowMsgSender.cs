using LoveDance.Client.Network;
using LoveDance.Client.Network.StarShow;

namespace LoveDance.Client.Logic.StarShow
{
    /// <summary>
    /// The star show's requests to the server.
    /// </summary>
    public class StarShowMsgSender
    {
        /// <summary>
        /// Asks for the headlines (answered by MSG_S2C_StarShow_GetHeadlineInfoRes).
        /// </summary>
        public static void SendHeadlineMsg()
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_StarShow_GetHeadlineInfo());
        }
    }
}
