/*
 * Decodes a relation: a ushort id, a name, then a ushort count followed by that many ushort friend
 * call ids.
 */
using System.Collections.Generic;


namespace LoveDance.Client.Network.Friend
{
	public class FriendRelation
	{
		public ushort 					m_nRelationID;
		public string					m_strRelationName;
		public List<ushort>				m_FriendCallList;


		public FriendRelation()
		{
		}

		public void doDecode(NetReadBuffer DataIn)
		{
			m_nRelationID = DataIn.GetUShort();
			m_strRelationName = DataIn.GetPerfixString();
			// A new list replaces the old one on each decode; a count of 0 leaves it empty.
			m_FriendCallList = new List<ushort>();

			ushort count = DataIn.GetUShort();
			for (int i =0; i<count; i++)
			{
				ushort nTmp = DataIn.GetUShort();
				m_FriendCallList.Add(nTmp);
			}
        }
	}
}
