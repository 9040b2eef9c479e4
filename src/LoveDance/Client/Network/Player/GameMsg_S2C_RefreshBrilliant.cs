namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the player's brilliance changed; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_RefreshBrilliant : GameMsgBase
    {
        public GameMsg_S2C_RefreshBrilliant()
            : base(GameMsgType.MSG_S2C_RefreshBrilliant)
        {
        }
    }
}
