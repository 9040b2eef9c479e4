namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// Gets on a device of the park, or leaves it. Wire order: m_nDeviceID, m_bLeave.
    /// </summary>
    public class GameMsg_C2S_GroupAmuse_DoDevice : GameMsgBase
    {
        public byte m_nDeviceID;
        public bool m_bLeave;

        public GameMsg_C2S_GroupAmuse_DoDevice()
            : base(GameMsgType.MSG_C2S_GroupAmuse_DoDevice)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nDeviceID);
            DataOut.PutBool(m_bLeave);
            return true;
        }
    }
}
