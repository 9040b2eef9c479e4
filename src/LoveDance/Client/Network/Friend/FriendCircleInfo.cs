/*
 * Decodes one friend circle row: a ushort relation value, then total and active counts as uints.
 */
namespace LoveDance.Client.Network.Friend
{
	public class FriendCircleInfo
	{
		public ushort		m_nRelation;
		public uint			m_nTotalCount;
		public uint			m_nActiveCount;

		public FriendCircleInfo()
		{
		}

		public void doDecode(NetReadBuffer DataIn)
		{
			m_nRelation = DataIn.GetUShort();
			m_nTotalCount = DataIn.GetUInt();
			m_nActiveCount = DataIn.GetUInt();
        }
	}
}
