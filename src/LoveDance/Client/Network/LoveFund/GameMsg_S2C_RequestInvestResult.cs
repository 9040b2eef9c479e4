namespace LoveDance.Client.Network.LoveFund
{
    /// <summary>
    /// The love fund invest answer. Its one processor (the special discount window) only
    /// refreshes its tips on it and reads nothing, so no field is decoded.
    /// </summary>
    public class GameMsg_S2C_RequestInvestResult : GameMsgBase
    {
        public GameMsg_S2C_RequestInvestResult()
            : base(GameMsgType.MSG_S2C_RequestInvestResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            return true;
        }
    }
}
