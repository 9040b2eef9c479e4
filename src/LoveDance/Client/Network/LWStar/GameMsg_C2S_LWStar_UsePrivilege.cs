namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// Uses a privilege on a role (LWStarMsgSender.SendUsePrivilege). Wire order: m_PrivilegeID, m_RoleID.
    /// </summary>
    public class GameMsg_C2S_LWStar_UsePrivilege : GameMsgBase
    {
        public byte m_PrivilegeID;
        public uint m_RoleID;

        public GameMsg_C2S_LWStar_UsePrivilege()
            : base(GameMsgType.MSG_C2S_LWStar_UsePrivilege)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_PrivilegeID);
            DataOut.PutUInt(m_RoleID);
            return true;
        }
    }
}
