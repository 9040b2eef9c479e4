namespace LoveDance.Client.Network.Couple
{
    /// <summary>
    /// Tells that the other player answered the couple request; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_GetCoupleReply : GameMsgBase
    {
        public GameMsg_S2C_GetCoupleReply()
            : base(GameMsgType.MSG_S2C_GetCoupleReply)
        {
        }
    }
}
