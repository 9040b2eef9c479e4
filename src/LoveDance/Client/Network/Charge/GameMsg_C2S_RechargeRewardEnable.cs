namespace LoveDance.Client.Network.Charge
{
    /// <summary>
    /// Asks whether the recharge reward can be taken.
    /// </summary>
    public class GameMsg_C2S_RechargeRewardEnable : GameMsgBase
    {
        public GameMsg_C2S_RechargeRewardEnable()
            : base(GameMsgType.MSG_C2S_RechargeRewardEnable)
        {
        }
    }
}
