namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the player's collection count changed; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_RefreshCollectCount : GameMsgBase
    {
        public GameMsg_S2C_RefreshCollectCount()
            : base(GameMsgType.MSG_S2C_RefreshCollectCount)
        {
        }
    }
}
