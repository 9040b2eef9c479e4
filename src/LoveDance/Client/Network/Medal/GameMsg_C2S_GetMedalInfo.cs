/*
 * Asks the server for medals by id; doEncode writes a ushort count, then each id as an int.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.Medal
{
    /// <summary>
    /// Asks for the medals with these ids.
    /// </summary>
    public class GameMsg_C2S_GetMedalInfo : GameMsgBase
    {
        public List<int> m_ListIDs = new List<int>();

        public GameMsg_C2S_GetMedalInfo()
            : base(GameMsgType.MSG_C2S_GetMedalInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // Example: ids {3, 7} are written as 2, 3, 7; an empty list writes only a count of 0.
            DataOut.PutUShort((ushort)m_ListIDs.Count);
            for (int i = 0; i < m_ListIDs.Count; i++)
            {
                DataOut.PutInt(m_ListIDs[i]);
            }
            return true;
        }
    }
}
