namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the main player's transform changed; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_RefreshTransformID : GameMsgBase
    {
        public GameMsg_S2C_RefreshTransformID()
            : base(GameMsgType.MSG_S2C_RefreshTransformID)
        {
        }
    }
}
