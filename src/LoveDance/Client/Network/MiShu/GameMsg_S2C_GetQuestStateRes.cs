/*
 * Decodes the quest state reply into a dictionary from quest id to state: a ushort count, then
 * that many pairs of id and state ushorts. CreateMsg returns a fresh instance for each reply.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.MiShu
{
    public class GameMsg_S2C_GetQuestStateRes : GameMsgBase
    {
        public Dictionary<ushort, ushort> m_QuestState = new Dictionary<ushort, ushort>();

        public GameMsg_S2C_GetQuestStateRes()
            :base(GameMsgType.MSG_S2C_GetQuestStateRes)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            ushort nCount = DataIn.GetUShort();
            for (ushort i = 0 ; i < nCount ; ++i)
            {
                ushort nQuestID = DataIn.GetUShort();
                ushort nQuestState = DataIn.GetUShort();
                // Dictionary.Add throws on a repeated key, so each quest id may appear only once
                // per message.
                m_QuestState.Add(nQuestID,nQuestState);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetQuestStateRes();
        }
    }
}
