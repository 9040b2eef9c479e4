namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the main player's bound MB changed; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_RefreshPtBind : GameMsgBase
    {
        public GameMsg_S2C_RefreshPtBind()
            : base(GameMsgType.MSG_S2C_RefreshPtBind)
        {
        }
    }
}
