/*
 * Client request for mystical store info carrying one int, m_State; doEncode writes it and returns
 * false only on a null buffer.
 */
namespace LoveDance.Client.Network.ClothDecompose
{
    public class GameMsg_C2S_GetMysticalStoreInfo : GameMsgBase
    {
        public int m_State;
        public GameMsg_C2S_GetMysticalStoreInfo() : base(GameMsgType.MSG_C2S_GetMysticalStoreInfo)
        { 
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut!=null)
            {
                DataOut.PutInt(m_State);
                return true;
            }
            return false;
        }
    }
}
