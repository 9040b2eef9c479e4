namespace LoveDance.Client.Network.MiShu
{
    /// <summary>
    /// Tells that a fresher quest's reward was claimed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_GetFresherQuestRewardSuc : GameMsgBase
    {
        public GameMsg_S2C_GetFresherQuestRewardSuc()
            : base(GameMsgType.MSG_S2C_GetFresherQuestRewardSuc)
        {
        }
    }
}
