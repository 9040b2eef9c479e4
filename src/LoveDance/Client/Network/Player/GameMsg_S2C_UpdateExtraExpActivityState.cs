namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the extra exp activity started or ended; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_UpdateExtraExpActivityState : GameMsgBase
    {
        public GameMsg_S2C_UpdateExtraExpActivityState()
            : base(GameMsgType.MSG_S2C_UpdateExtraExpActivityState)
        {
        }
    }
}
