namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the love fund's reward state changed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_UpdateRewardState : GameMsgBase
    {
        public GameMsg_S2C_UpdateRewardState()
            : base(GameMsgType.MSG_S2C_UpdateRewardState)
        {
        }
    }
}
