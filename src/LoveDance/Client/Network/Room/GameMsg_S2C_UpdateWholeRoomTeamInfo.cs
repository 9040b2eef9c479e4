/*
 * Decodes a server snapshot of the room's team assignments. It reads one byte for the dance mode,
 * then a 16-bit count and that many RoleRoomTeamInfo records, each decoding itself from the buffer
 * in wire order.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.Room
{
    public class GameMsg_S2C_UpdateWholeRoomTeamInfo : GameMsgBase
    {
        public byte						m_RoomDanceMode;
        public List<RoleRoomTeamInfo>	m_ListRoleRoomTeamInfo = new List<RoleRoomTeamInfo>();

        public GameMsg_S2C_UpdateWholeRoomTeamInfo()
            :base(GameMsgType.MSG_S2C_UpdateWholeRoomTeamInfo)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The mode byte comes first on the wire, so it must be read before the count; swapping
            // these reads would shift every later field.
            this.m_RoomDanceMode = DataIn.GetByte();
            ushort listSize = DataIn.GetUShort();
            for (int i = 0; i < (int)listSize; i++)
            {
				RoleRoomTeamInfo element = new RoleRoomTeamInfo();
                element.doDecode(DataIn); 

			    this.m_ListRoleRoomTeamInfo.Add(element);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateWholeRoomTeamInfo();
        }
    }
}
