using System.Collections.Generic;

namespace LoveDance.Client.Network.MiShu
{
    /// <summary>
    /// The fresher quests done whose reward is not taken yet: a ushort count, then the quest ids,
    /// as GameMsg_S2C_UnRewardQuest lists the other quests.
    /// </summary>
    public class GameMsg_S2C_UnRewardFresherQuest : GameMsgBase
    {
        public List<ushort> m_QuestIDs = new List<ushort>();

        public GameMsg_S2C_UnRewardFresherQuest()
            : base(GameMsgType.MSG_S2C_UnRewardFresherQuest)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            ushort count = DataIn.GetUShort();
            for (ushort i = 0; i < count && !DataIn.IsError; ++i)
            {
                m_QuestIDs.Add(DataIn.GetUShort());
            }
            return true;
        }
    }
}
