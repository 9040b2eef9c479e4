namespace LoveDance.Client.Network.StarShow
{
    /// <summary>
    /// Answers the star show headline request (StarShowMsgSender.SendHeadlineMsg); it carries no values.
    /// </summary>
    public class GameMsg_S2C_StarShow_GetHeadlineInfoRes : GameMsgBase
    {
        public GameMsg_S2C_StarShow_GetHeadlineInfoRes()
            : base(GameMsgType.MSG_S2C_StarShow_GetHeadlineInfoRes)
        {
        }
    }
}
