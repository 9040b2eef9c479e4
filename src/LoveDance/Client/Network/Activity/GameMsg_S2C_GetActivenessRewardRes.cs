namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Result of claiming an activeness reward: an empty error is success. Wire order: Error,
    /// IsWeekReward, Index.
    /// </summary>
    public class GameMsg_S2C_GetActivenessRewardRes : GameMsgBase
    {
        public string Error = string.Empty;
        public bool IsWeekReward;
        public ushort Index;

        public GameMsg_S2C_GetActivenessRewardRes()
            : base(GameMsgType.MSG_S2C_GetActivenessRewardRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            Error = DataIn.GetPerfixString();
            IsWeekReward = DataIn.GetBool();
            Index = DataIn.GetUShort();
            return true;
        }
    }
}
