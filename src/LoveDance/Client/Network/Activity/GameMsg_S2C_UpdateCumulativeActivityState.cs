namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Tells that the cumulative activities' state changed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_UpdateCumulativeActivityState : GameMsgBase
    {
        public GameMsg_S2C_UpdateCumulativeActivityState()
            : base(GameMsgType.MSG_S2C_UpdateCumulativeActivityState)
        {
        }
    }
}
