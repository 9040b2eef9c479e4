namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Answers the love fund request (LoveFundLogic.SendLoveFundRequest); it carries no values.
    /// </summary>
    public class GameMsg_S2C_InvestorReceiveStateResult : GameMsgBase
    {
        public GameMsg_S2C_InvestorReceiveStateResult()
            : base(GameMsgType.MSG_S2C_InvestorReceiveStateResult)
        {
        }
    }
}
