using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Vehicle
{
    /// <summary>
    /// A role mounting, leaving or being carried on a vehicle, with a child or without. Wire order:
    /// m_nSyncInfoType, m_nRoleID, m_nOwnerID, m_nVehicleID, m_nVehiclePos, m_nSceneID,
    /// m_nVehicleChildID.
    /// </summary>
    public class GameMsg_S2C_SyncPlayerVehicleState : GameMsgBase
    {
        public SyncVehicleInfoType m_nSyncInfoType;
        public uint m_nRoleID;
        public uint m_nOwnerID;
        public uint m_nVehicleID;
        public int m_nVehiclePos;
        public ushort m_nSceneID;
        public uint m_nVehicleChildID;

        public GameMsg_S2C_SyncPlayerVehicleState()
            : base(GameMsgType.MSG_S2C_SYNC_HorseDataNew)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nSyncInfoType = (SyncVehicleInfoType)DataIn.GetByte();
            m_nRoleID = DataIn.GetUInt();
            m_nOwnerID = DataIn.GetUInt();
            m_nVehicleID = DataIn.GetUInt();
            m_nVehiclePos = DataIn.GetInt();
            m_nSceneID = DataIn.GetUShort();
            m_nVehicleChildID = DataIn.GetUInt();
            return true;
        }
    }
}
