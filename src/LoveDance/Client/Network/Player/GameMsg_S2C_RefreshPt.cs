namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the main player's MB changed; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_RefreshPt : GameMsgBase
    {
        public GameMsg_S2C_RefreshPt()
            : base(GameMsgType.MSG_S2C_RefreshPt)
        {
        }
    }
}
