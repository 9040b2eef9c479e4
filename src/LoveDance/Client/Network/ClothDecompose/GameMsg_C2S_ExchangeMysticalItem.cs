/*
 * Client request to exchange a mystical store item by its store index, written as one int; a null
 * buffer makes doEncode return false.
 */
namespace LoveDance.Client.Network.ClothDecompose
{
    public class GameMsg_C2S_ExchangeMysticalItem : GameMsgBase
    {
        public int m_nStoreIndex; 
        public GameMsg_C2S_ExchangeMysticalItem()
            : base(GameMsgType.MSG_C2S_ExchangeMysticalItem)
        { 
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut!=null)
            {
                DataOut.PutInt(m_nStoreIndex);
                return true;
            }
            return false;
        }
    }
}
