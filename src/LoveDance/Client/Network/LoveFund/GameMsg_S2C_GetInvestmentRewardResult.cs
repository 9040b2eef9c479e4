namespace LoveDance.Client.Network.LoveFund
{
    /// <summary>
    /// The love fund reward answer. Its one processor (the special discount window) only
    /// refreshes its tips on it and reads nothing, so no field is decoded.
    /// </summary>
    public class GameMsg_S2C_GetInvestmentRewardResult : GameMsgBase
    {
        public GameMsg_S2C_GetInvestmentRewardResult()
            : base(GameMsgType.MSG_S2C_GetInvestmentRewardResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            return true;
        }
    }
}
