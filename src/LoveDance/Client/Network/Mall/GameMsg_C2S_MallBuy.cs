namespace LoveDance.Client.Network.Mall
{
    /// <summary>
    /// Asks the server to buy one of a good in the currency it is priced in (ChildShopCtrl.BuyMallGoods).
    /// </summary>
    public class GameMsg_C2S_MallBuy : GameMsgBase
    {
        public uint m_nType;
        public byte m_nPayType;

        public GameMsg_C2S_MallBuy()
            : base(GameMsgType.MSG_C2S_MallBuy)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nType);
            DataOut.PutByte(m_nPayType);
            return true;
        }
    }
}
