namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the main player's exp changed; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_RefreshExp : GameMsgBase
    {
        public GameMsg_S2C_RefreshExp()
            : base(GameMsgType.MSG_S2C_RefreshExp)
        {
        }
    }
}
