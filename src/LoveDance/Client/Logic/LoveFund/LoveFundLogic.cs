using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;

namespace LoveDance.Client.Logic.LoveFund
{
    public class LoveFundLogic
    {
        /// <summary>
        /// Asks for the love fund (the reply is MSG_S2C_InvestorReceiveStateResult).
        /// </summary>
        public static void SendLoveFundRequest()
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_GetInvestorReceiveState());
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
