/*
 * Asks to put a child on a vehicle or take it off. doEncode writes the type and the scene id as
 * one byte each, then the vehicle item id and the child id as four-byte uints: 1 + 1 + 4 + 4 = 10
 * bytes.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Vehicle
{
    /// <summary>
    /// Wire order: m_nType, m_nSceneID, m_nVehicleItemID, m_nChildID.
    /// </summary>
    public class GameMsg_C2S_ChildOnOrOffVehicle : GameMsgBase
    {
        public ChildMountHorseType m_nType;
        public byte m_nSceneID;
        public uint m_nVehicleItemID;
        public uint m_nChildID;

        public GameMsg_C2S_ChildOnOrOffVehicle()
            : base(GameMsgType.MSG_C2S_ChildOnOrOffVehicle)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte((byte)m_nType);
            DataOut.PutByte(m_nSceneID);
            DataOut.PutUInt(m_nVehicleItemID);
            DataOut.PutUInt(m_nChildID);
            return true;
        }
    }
}
