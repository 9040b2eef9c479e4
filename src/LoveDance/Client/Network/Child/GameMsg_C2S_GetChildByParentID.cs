namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// Asks for the child a role has brought out.
    /// </summary>
    public class GameMsg_C2S_GetChildByParentID : GameMsgBase
    {
        public uint m_PlayerID;

        public GameMsg_C2S_GetChildByParentID()
            : base(GameMsgType.MSG_C2S_GetChildByParentID)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_PlayerID);
            return true;
        }
    }
}
