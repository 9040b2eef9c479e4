namespace LoveDance.Client.Network.MiShu
{
    /// <summary>
    /// Sends the fresher quests; the shortcut bar only refreshes its fresher quest dot on it, so it carries no values.
    /// </summary>
    public class GameMsg_S2C_SendFresherQuest : GameMsgBase
    {
        public GameMsg_S2C_SendFresherQuest()
            : base(GameMsgType.MSG_S2C_SendFresherQuest)
        {
        }
    }
}
