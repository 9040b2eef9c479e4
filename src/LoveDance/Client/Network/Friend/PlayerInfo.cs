/*
 * Decodes a brief player record: id, name, ushort level, sex and constellation bytes and a ushort
 * VIP level. FriendInfo.SetPlayerInfo copies these into a friend entry.
 */
namespace LoveDance.Client.Network.Friend
{
	public class PlayerInfo
	{
		public uint	        m_nRoleID;
		public string		m_strName;
		public ushort		m_nLevel;
		public byte			m_nSex;
		public byte			m_nConstellation;
		public ushort		m_nVIPLevel;

		public PlayerInfo()
		{
		}

		public void doDecode(NetReadBuffer DataIn)
		{
			m_nRoleID = DataIn.GetUInt();
			m_strName = DataIn.GetPerfixString();
			m_nLevel = DataIn.GetUShort();
			m_nSex = DataIn.GetByte();
			m_nConstellation = DataIn.GetByte();
			m_nVIPLevel = DataIn.GetUShort();
		}
	}
}
