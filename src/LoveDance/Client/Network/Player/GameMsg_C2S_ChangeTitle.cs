namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// The title to wear; 0 takes the title off.
    /// </summary>
    public class GameMsg_C2S_ChangeTitle : GameMsgBase
    {
        public uint m_nTittleID;

        public GameMsg_C2S_ChangeTitle()
            : base(GameMsgType.MSG_C2S_ChangeTitle)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nTittleID);
            return true;
        }
    }
}
