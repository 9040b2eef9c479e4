namespace LoveDance.Client.Network.Wedding
{
    /// <summary>
    /// Tells that the other player divorced; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_NotifyDivorced : GameMsgBase
    {
        public GameMsg_S2C_NotifyDivorced()
            : base(GameMsgType.MSG_S2C_NotifyDivorced)
        {
        }
    }
}
