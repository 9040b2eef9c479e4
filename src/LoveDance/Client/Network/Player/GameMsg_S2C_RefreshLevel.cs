namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the main player's level changed; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_RefreshLevel : GameMsgBase
    {
        public GameMsg_S2C_RefreshLevel()
            : base(GameMsgType.MSG_S2C_RefreshLevel)
        {
        }
    }
}
