namespace LoveDance.Client.Logic.StarShow
{
    /// <summary>
    /// The star show's requests to the server.
    /// </summary>
    public class StarShowMsgSender
    {
        /// <summary>
        /// Asks for the headlines (answered by MSG_S2C_StarShow_GetHeadlineInfoRes). The client
        /// has no message for this request, so nothing is sent.
        /// </summary>
        public static void SendHeadlineMsg()
        {
        }
    }
}
