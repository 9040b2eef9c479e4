namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// A role got on a device, or left it (device 0). Wire order: m_nRoleID, m_nDeviceID, m_bLeave.
    /// </summary>
    public class GameMsg_S2C_GroupAmuse_DoDeviceSuc : GameMsgBase
    {
        public uint m_nRoleID;
        public byte m_nDeviceID;
        public bool m_bLeave;

        public GameMsg_S2C_GroupAmuse_DoDeviceSuc()
            : base(GameMsgType.MSG_S2C_GroupAmuse_DoDeviceSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_nDeviceID = DataIn.GetByte();
            m_bLeave = DataIn.GetBool();
            return true;
        }
    }
}
