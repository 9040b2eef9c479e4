/*
 * Decodes one friend call entry: a ushort id, a name read with GetPerfixString and a sex byte, in
 * that order.
 */
namespace LoveDance.Client.Network.Friend
{
	public class FriendCallInfo
	{
		public ushort					m_FriendCallID;
		public string					m_strCallName;
		public byte						m_bSex;
				
		public FriendCallInfo()
		{
		}

		public void doDecode(NetReadBuffer DataIn)
		{
			m_FriendCallID = DataIn.GetUShort();
			m_strCallName = DataIn.GetPerfixString();
			m_bSex = DataIn.GetByte();
        }
	}
}
