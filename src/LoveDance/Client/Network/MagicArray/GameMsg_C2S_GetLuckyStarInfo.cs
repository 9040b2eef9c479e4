namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// Asks for the lucky stars of the magic array of an index; the answer is
    /// MSG_S2C_GetLuckyStarResult.
    /// </summary>
    public class GameMsg_C2S_GetLuckyStarInfo : GameMsgBase
    {
        public ushort m_nIndex;

        public GameMsg_C2S_GetLuckyStarInfo()
            : base(GameMsgType.MSG_C2S_GetLuckyStarInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_nIndex);
            return true;
        }
    }
}
