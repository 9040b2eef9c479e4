namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the player's items changed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_RefreshItem : GameMsgBase
    {
        public GameMsg_S2C_RefreshItem()
            : base(GameMsgType.MSG_S2C_RefreshItem)
        {
        }
    }
}
