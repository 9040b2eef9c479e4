/*
 * Server result of a mystical item exchange, holding only an int that is read and cast to
 * EMysticalStoreError; doDecode returns false on a null buffer.
 */
using LoveDance.Client.Common;
namespace LoveDance.Client.Network.ClothDecompose
{
    public class GameMsg_S2C_ExchangeMysticalItemResult : GameMsgBase
    {
        public EMysticalStoreError m_nError; 
        public GameMsg_S2C_ExchangeMysticalItemResult()
            : base(GameMsgType.MSG_S2C_ExchangeMysticalItemResult)
        { 
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_nError = (EMysticalStoreError)DataIn.GetInt();
                return true;
            }
            return false;
        }
    }
}
