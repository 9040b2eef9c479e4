namespace LoveDance.Client.Network.MiShu
{
    /// <summary>
    /// Tells that the reward of the fresher quest m_nQuestID was taken.
    /// </summary>
    public class GameMsg_S2C_GetFresherQuestRewardSuc : GameMsgBase
    {
        public ushort m_nQuestID;

        public GameMsg_S2C_GetFresherQuestRewardSuc()
            : base(GameMsgType.MSG_S2C_GetFresherQuestRewardSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nQuestID = DataIn.GetUShort();
            return true;
        }
    }
}
