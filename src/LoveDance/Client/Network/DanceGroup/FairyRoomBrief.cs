/*
 * Holds one fairy room summary decoded from a NetReadBuffer: room id, started flag, capacity and
 * the players inside, each player read by FairyRoomPlayerBrief. IsFull compares the decoded player
 * count with the capacity.
 */
using System.Collections.Generic;


namespace LoveDance.Client.Network.DanceGroup
{
	public class FairyRoomBrief
	{
		public uint						m_nRoomId;
		public bool 					m_HasStart;
		public byte						m_nRoomCapacity;
        public List<FairyRoomPlayerBrief>	m_PlayerList;

			
		public FairyRoomBrief()
		{
		}

        public bool IsFull
        {
            get
            {
                // A null list counts as full. Capacity 4 with 4 players gives true, and capacity 0
                // is full even with no players.
                return m_PlayerList == null || m_PlayerList.Count >= m_nRoomCapacity;
            }
        }

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoomId = DataIn.GetUInt();
            m_HasStart = DataIn.GetBool();
            m_nRoomCapacity = DataIn.GetByte();

            ushort count = DataIn.GetUShort();
            // A new list replaces any earlier one, so decoding again does not append.
            m_PlayerList = new List<FairyRoomPlayerBrief>();
            for (var i = 0; i < count; i++)
            {
                var roomInfo = new FairyRoomPlayerBrief();
                roomInfo.doDecode(DataIn);
                m_PlayerList.Add(roomInfo);
            }
        }
	}
}
