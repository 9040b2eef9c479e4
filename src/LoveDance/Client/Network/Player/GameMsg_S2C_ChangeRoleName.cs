namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Result of a name change (0 success, other values the reason it failed) and the role's name.
    /// Wire order: m_nRes, m_nRoleId, m_str.
    /// </summary>
    public class GameMsg_S2C_ChangeRoleName : GameMsgBase
    {
        public byte m_nRes;
        public uint m_nRoleId;
        public string m_str = string.Empty;

        public GameMsg_S2C_ChangeRoleName()
            : base(GameMsgType.MSG_S2C_ChangeRoleNameResultNew)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRes = DataIn.GetByte();
            m_nRoleId = DataIn.GetUInt();
            m_str = DataIn.GetPerfixString();
            return true;
        }
    }
}
