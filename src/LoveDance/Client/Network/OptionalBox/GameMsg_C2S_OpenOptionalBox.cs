using System.Collections.Generic;

namespace LoveDance.Client.Network.OptionalBox
{
    /// <summary>
    /// Opens a box that lets the player choose: the box item, then the chosen indexes. Wire order:
    /// m_nItemID, m_nIndexList.
    /// </summary>
    public class GameMsg_C2S_OpenOptionalBox : GameMsgBase
    {
        public uint m_nItemID;
        public List<uint> m_nIndexList = new List<uint>();

        public GameMsg_C2S_OpenOptionalBox()
            : base(GameMsgType.MSG_C2S_OpenOptionalBox)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nItemID);
            DataOut.PutUShort((ushort)m_nIndexList.Count);
            for (int i = 0; i < m_nIndexList.Count; i++)
            {
                DataOut.PutUInt(m_nIndexList[i]);
            }
            return true;
        }
    }
}
