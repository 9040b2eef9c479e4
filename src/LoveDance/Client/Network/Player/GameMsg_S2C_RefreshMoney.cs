namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the main player's gold changed; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_RefreshMoney : GameMsgBase
    {
        public GameMsg_S2C_RefreshMoney()
            : base(GameMsgType.MSG_S2C_RefreshMoney)
        {
        }
    }
}
