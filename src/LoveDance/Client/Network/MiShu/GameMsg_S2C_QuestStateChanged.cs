namespace LoveDance.Client.Network.MiShu
{
    /// <summary>
    /// Tells that a quest's state changed; the quest window re-reads the quests' states, so it carries no values.
    /// </summary>
    public class GameMsg_S2C_QuestStateChanged : GameMsgBase
    {
        public GameMsg_S2C_QuestStateChanged()
            : base(GameMsgType.MSG_S2C_QuestStateChanged)
        {
        }
    }
}
