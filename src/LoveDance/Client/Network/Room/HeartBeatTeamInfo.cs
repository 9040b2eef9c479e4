using System.Collections.Generic;

namespace LoveDance.Client.Network.Room
{
    /// <summary>
    /// One heart-beat team after partners are chosen: whether its members chose each other, a
    /// ushort count of its members' role ids, then the team byte.
    /// </summary>
    public class HeartBeatTeamInfo
    {
        public bool m_SelectEachOther;
        public List<uint> m_TeamMember = new List<uint>();
        public byte m_HeartBeatTeam;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_SelectEachOther = DataIn.GetBool();
            m_TeamMember = DataIn.GetList(NetReadBuffer.GetUInt);
            m_HeartBeatTeam = DataIn.GetByte();
        }
    }
}
