/*
 * Decodes a new-quest push as a ushort count, that many ushort quest ids and a trailing
 * description string. For example, a count of 2 with ids 7 and 8 yields a two-item list before the
 * string is read.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.MiShu
{
    public class GameMsg_S2C_PushNewQuest : GameMsgBase
    {
        public List<ushort> m_PushQuestList;
        public string m_PushDescribe;

        public GameMsg_S2C_PushNewQuest()
            : base(GameMsgType.MSG_S2C_PushNewQuest)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_PushQuestList = new List<ushort>();

            ushort nPushCount = 0;
            ushort nPushID = 0;

            nPushCount = DataIn.GetUShort();
            for (int i = 0; i < nPushCount; ++i)
            {
                nPushID = DataIn.GetUShort();
                m_PushQuestList.Add(nPushID);
            }

            m_PushDescribe = DataIn.GetPerfixString();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_PushNewQuest();
        }
    }
}
