namespace LoveDance.Client.Network.MiShu
{
    /// <summary>
    /// Tells that a fresher reward was claimed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_GetFresherRewardSuc : GameMsgBase
    {
        public GameMsg_S2C_GetFresherRewardSuc()
            : base(GameMsgType.MSG_S2C_GetFresherRewardSuc)
        {
        }
    }
}
