namespace LoveDance.Client.Network.Friend
{
    /// <summary>
    /// Asks the server to add the role as a friend (MainLogic.RequestAddFriend).
    /// </summary>
    public class GameMsg_C2S_AddFriend : GameMsgBase
    {
        public uint m_nRoleID;

        public GameMsg_C2S_AddFriend()
            : base(GameMsgType.MSG_C2S_AddFriend)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nRoleID);
            return true;
        }
    }
}
