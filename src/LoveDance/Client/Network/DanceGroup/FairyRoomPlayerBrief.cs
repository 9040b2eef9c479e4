/*
 * Reads one player's entry in a fairy room list: name, level, VIP level and VIP flag, in a fixed
 * wire order that must match the server.
 */
namespace LoveDance.Client.Network.DanceGroup
{
	public class FairyRoomPlayerBrief
	{
		public string	              	m_StrRoleName;
		public ushort                 	m_nLevel;
		public byte                 	m_nVipLevel;
		public bool						m_IsVip;


		public FairyRoomPlayerBrief()
		{
		}

        public void doDecode(NetReadBuffer DataIn)
        {
            m_StrRoleName = DataIn.GetPerfixString();
            m_nLevel = DataIn.GetUShort();
            m_nVipLevel = DataIn.GetByte();
            m_IsVip = DataIn.GetBool();
        }
	}
}
