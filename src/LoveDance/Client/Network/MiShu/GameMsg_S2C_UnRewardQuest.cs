/*
 * Decodes a list of quest ids: the ushort count is kept in m_nQuestCount, and each ushort after it
 * is appended to idList.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.MiShu
{
    public class GameMsg_S2C_UnRewardQuest : GameMsgBase
    {
        public ushort m_nQuestCount;
        /// <summary>
        /// Created once with the object and not cleared in doDecode, so a second decode appends its
        /// ids.
        /// </summary>
        public List<ushort> idList = new List<ushort>();

        public GameMsg_S2C_UnRewardQuest()
            : base(GameMsgType.MSG_S2C_UnRewardQuest)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nQuestCount = DataIn.GetUShort();
            for (ushort i = 0; i < m_nQuestCount; ++i)
            {
                ushort nQuestID = DataIn.GetUShort();
                idList.Add(nQuestID);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UnRewardQuest();
        }
    }
}
