namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Tells that the first payment's state changed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_FirstPaymentStateChange : GameMsgBase
    {
        public GameMsg_S2C_FirstPaymentStateChange()
            : base(GameMsgType.MSG_S2C_FirstPaymentStateChange)
        {
        }
    }
}
