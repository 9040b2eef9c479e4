/*
 * Server reply to sending a child away: a result byte, the child ID, a role ID, then the child's
 * name read by GetPerfixString; the three fixed-size fields precede the name, and a null buffer
 * returns false.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_SendAwayChildRes : GameMsgBase
    {
        public byte m_requestRes;
        public uint m_ChildID;
        public uint m_RoleID;
        public string m_ChildName;
        public GameMsg_S2C_SendAwayChildRes()
            : base(GameMsgType.MSG_S2C_SendAwayChildRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            m_requestRes = DataIn.GetByte();
            m_ChildID = DataIn.GetUInt();
            m_RoleID = DataIn.GetUInt();
            m_ChildName = DataIn.GetPerfixString();
            return true;
        }
    }
}
