using System.Collections.Generic;

namespace LoveDance.Client.Network.Room
{
    /// <summary>
    /// One heart-beat team after partners are chosen: team byte, then a ushort count of role ids.
    /// </summary>
    public class HeartBeatTeamInfo
    {
        public byte m_nTeam;
        public List<uint> m_ListRoleID = new List<uint>();

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nTeam = DataIn.GetByte();
            m_ListRoleID = DataIn.GetList(NetReadBuffer.GetUInt);
        }
    }
}
