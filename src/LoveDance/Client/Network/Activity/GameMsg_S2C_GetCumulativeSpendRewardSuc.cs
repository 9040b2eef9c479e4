namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Tells that a cumulative spend reward was claimed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_GetCumulativeSpendRewardSuc : GameMsgBase
    {
        public GameMsg_S2C_GetCumulativeSpendRewardSuc()
            : base(GameMsgType.MSG_S2C_GetCumulativeSpendRewardSuc)
        {
        }
    }
}
