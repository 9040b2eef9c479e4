namespace LoveDance.Client.Network.Couple
{
    /// <summary>
    /// Tells that the couple was separated by the other player; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_NotifyBeSeparated : GameMsgBase
    {
        public GameMsg_S2C_NotifyBeSeparated()
            : base(GameMsgType.MSG_S2C_NotifyBeSeparated)
        {
        }
    }
}
