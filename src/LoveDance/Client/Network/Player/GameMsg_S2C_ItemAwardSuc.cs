namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that items were awarded; it carries no values.
    /// </summary>
    public class GameMsg_S2C_ItemAwardSuc : GameMsgBase
    {
        public GameMsg_S2C_ItemAwardSuc()
            : base(GameMsgType.MSG_S2C_ItemAwardSuc)
        {
        }
    }
}
