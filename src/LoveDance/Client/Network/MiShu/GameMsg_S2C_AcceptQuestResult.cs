namespace LoveDance.Client.Network.MiShu
{
    /// <summary>
    /// Tells that a quest was accepted; the quest window re-reads the quests' states, so it carries no values.
    /// </summary>
    public class GameMsg_S2C_AcceptQuestResult : GameMsgBase
    {
        public GameMsg_S2C_AcceptQuestResult()
            : base(GameMsgType.MSG_S2C_AcceptQuestResult)
        {
        }
    }
}
