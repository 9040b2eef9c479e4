namespace LoveDance.Client.Network.MiShu
{
    /// <summary>
    /// Sends the fresher (seven-day goal) quests' state: whether they are open.
    /// </summary>
    public class GameMsg_S2C_SendFresherQuest : GameMsgBase
    {
        public bool m_bIsOpen;

        public GameMsg_S2C_SendFresherQuest()
            : base(GameMsgType.MSG_S2C_SendFresherQuest)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bIsOpen = DataIn.GetBool();
            return true;
        }
    }
}
