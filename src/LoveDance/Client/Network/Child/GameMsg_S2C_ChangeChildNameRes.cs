/*
 * Server reply to a rename: a result byte, the child ID, then the name read by GetPerfixString; a
 * null buffer returns false and leaves all three fields unchanged.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_ChangeChildNameRes : GameMsgBase
    {
        public byte m_requestRes;
        public uint m_ChildID;
        public string m_strChildName;
        public GameMsg_S2C_ChangeChildNameRes()
            : base(GameMsgType.MSG_S2C_ChangeChildNameRes)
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
            m_strChildName = DataIn.GetPerfixString();
            return true;
        }
    }
}
