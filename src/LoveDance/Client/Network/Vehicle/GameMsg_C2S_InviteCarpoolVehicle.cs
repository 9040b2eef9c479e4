/*
 * Invites roles to share a vehicle in a scene. doEncode writes the scene id and a count, both as
 * ushorts, then each role id as a uint.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.Vehicle
{
    /// <summary>
    /// Wire order: m_nSceneID, m_ListRoleID.
    /// </summary>
    public class GameMsg_C2S_InviteCarpoolVehicle : GameMsgBase
    {
        public ushort m_nSceneID;
        public List<uint> m_ListRoleID = new List<uint>();

        public GameMsg_C2S_InviteCarpoolVehicle()
            : base(GameMsgType.MSG_C2S_InviteCarpoolVehicle)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_nSceneID);
            // The ushort count matches the ids written only for lists of up to 65535 ids. Three
            // roles give 2 + 2 + 12 = 16 bytes.
            DataOut.PutUShort((ushort)m_ListRoleID.Count);
            for (int i = 0; i < m_ListRoleID.Count; i++)
            {
                DataOut.PutUInt(m_ListRoleID[i]);
            }
            return true;
        }
    }
}
