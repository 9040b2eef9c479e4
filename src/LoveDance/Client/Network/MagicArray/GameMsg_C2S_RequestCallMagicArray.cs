namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// Calls the magic array of an index: call type 0 once, 1 ten times.
    /// </summary>
    public class GameMsg_C2S_RequestCallMagicArray : GameMsgBase
    {
        public ushort m_nIndex;
        public byte m_nCallType;

        public GameMsg_C2S_RequestCallMagicArray()
            : base(GameMsgType.MSG_C2S_RequestCallMagicArray)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_nIndex);
            DataOut.PutByte(m_nCallType);
            return true;
        }
    }
}
