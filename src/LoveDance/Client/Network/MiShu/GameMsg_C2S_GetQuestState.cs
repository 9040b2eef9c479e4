/*
 * Builds the request for quest states: doEncode writes the number of ids as a ushort and then each
 * id as a ushort, so a list holding 5 and 9 goes out as 2, 5, 9.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.MiShu
{
    public class GameMsg_C2S_GetQuestState : GameMsgBase
    {
        public List<ushort> m_QuestIDList = new List<ushort>();

        public GameMsg_C2S_GetQuestState()
        :base(GameMsgType.MSG_C2S_GetQuestState)
        {

        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            int nCount__ = m_QuestIDList.Count;
            DataOut.PutUShort((ushort)nCount__);
            for (int i = 0; i < nCount__; ++i)
            {
                DataOut.PutUShort(m_QuestIDList[i]);
            }
            return true;
        }
    }
}
