namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// Type 0 brings the child out, 1 takes it home. Wire order: m_ChildID, m_Type.
    /// </summary>
    public class GameMsg_C2S_RequestOutOrNot : GameMsgBase
    {
        public uint m_ChildID;
        public byte m_Type;

        public GameMsg_C2S_RequestOutOrNot()
            : base(GameMsgType.MSG_C2S_RequestOutOrNot)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_ChildID);
            DataOut.PutByte(m_Type);
            return true;
        }
    }
}
