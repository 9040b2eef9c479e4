namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// A role started a pose, or stopped (pose 0). Wire order: m_nRoleID, m_nPoseID.
    /// </summary>
    public class GameMsg_S2C_GroupAmuse_PosedSuc : GameMsgBase
    {
        public uint m_nRoleID;
        public byte m_nPoseID;

        public GameMsg_S2C_GroupAmuse_PosedSuc()
            : base(GameMsgType.MSG_S2C_GroupAmuse_PosedSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_nPoseID = DataIn.GetByte();
            return true;
        }
    }
}
