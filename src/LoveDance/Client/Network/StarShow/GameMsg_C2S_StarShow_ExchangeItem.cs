namespace LoveDance.Client.Network.StarShow
{
    /// <summary>
    /// Takes an offer of the star show shop.
    /// </summary>
    public class GameMsg_C2S_StarShow_ExchangeItem : GameMsgBase
    {
        public uint m_nIndex;

        public GameMsg_C2S_StarShow_ExchangeItem()
            : base(GameMsgType.MSG_C2S_StarShow_ExchangeItem)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nIndex);
            return true;
        }
    }
}
