namespace LoveDance.Client.Network.StarShow
{
    /// <summary>
    /// Asks for the star show's headlines (StarShowMsgSender.SendHeadlineMsg).
    /// </summary>
    public class GameMsg_C2S_StarShow_GetHeadlineInfo : GameMsgBase
    {
        public GameMsg_C2S_StarShow_GetHeadlineInfo()
            : base(GameMsgType.MSG_C2S_StarShow_GetHeadlineInfo)
        {
        }
    }
}
