/*
 * Server result of a mystical store refresh: a single int cast to EMysticalStoreError, with
 * doDecode returning false and leaving it unchanged when the buffer is null.
 */
using LoveDance.Client.Common;
namespace LoveDance.Client.Network.ClothDecompose
{
    public class GameMsg_S2C_RefreshMysticalStoreResult : GameMsgBase
    {
        public EMysticalStoreError m_nError;

        public GameMsg_S2C_RefreshMysticalStoreResult()
            : base(GameMsgType.MSG_S2C_RefreshMysticalStoreResult)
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
