namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Tells that the cumulative spend amount changed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_UpdateCumulativeSpendNum : GameMsgBase
    {
        public GameMsg_S2C_UpdateCumulativeSpendNum()
            : base(GameMsgType.MSG_S2C_UpdateCumulativeSpendNum)
        {
        }
    }
}
