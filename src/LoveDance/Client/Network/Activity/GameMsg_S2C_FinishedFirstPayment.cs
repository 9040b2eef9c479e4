namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Tells that the first payment's gift was given; it carries no values.
    /// </summary>
    public class GameMsg_S2C_FinishedFirstPayment : GameMsgBase
    {
        public GameMsg_S2C_FinishedFirstPayment()
            : base(GameMsgType.MSG_S2C_FinishedFirstPayment)
        {
        }
    }
}
