namespace LoveDance.Client.Logic.LoveFund
{
    public class LoveFundLogic
    {
        /// <summary>
        /// Asks for the love fund (the reply is MSG_S2C_InvestorReceiveStateResult). No
        /// message carries this request, so nothing is sent.
        /// </summary>
        public static void SendLoveFundRequest()
        {
        }

        /// <summary>
        /// Takes the received state into LoveFundData. No message carries that state,
        /// so LoveFundData keeps what it holds.
        /// </summary>
        public static void UpdateReceiveState()
        {
        }
    }
}
