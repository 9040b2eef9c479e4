namespace LoveDance.Client.Network.VIP
{
    /// <summary>
    /// Tells that the main player's VIP info changed; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_UpdateVIPInfo : GameMsgBase
    {
        public GameMsg_S2C_UpdateVIPInfo()
            : base(GameMsgType.MSG_S2C_UpdateVIPInfo)
        {
        }
    }
}
