namespace LoveDance.Client.Network.MiShu
{
    /// <summary>
    /// Tells which fresher quests wait for their reward; the shortcut bar only refreshes its dot on it, so it carries no values.
    /// </summary>
    public class GameMsg_S2C_UnRewardFresherQuest : GameMsgBase
    {
        public GameMsg_S2C_UnRewardFresherQuest()
            : base(GameMsgType.MSG_S2C_UnRewardFresherQuest)
        {
        }
    }
}
