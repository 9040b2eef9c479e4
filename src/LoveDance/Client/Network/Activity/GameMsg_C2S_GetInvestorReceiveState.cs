namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Asks for the love fund (LoveFundLogic.SendLoveFundRequest; answered by
    /// MSG_S2C_InvestorReceiveStateResult).
    /// </summary>
    public class GameMsg_C2S_GetInvestorReceiveState : GameMsgBase
    {
        public GameMsg_C2S_GetInvestorReceiveState()
            : base(GameMsgType.MSG_C2S_GetInvestorReceiveState)
        {
        }
    }
}
