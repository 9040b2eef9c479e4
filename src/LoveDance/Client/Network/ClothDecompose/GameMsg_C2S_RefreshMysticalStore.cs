/*
 * Client request with an empty body; doEncode writes nothing and returns true for any non-null
 * buffer and false for null.
 */
namespace LoveDance.Client.Network.ClothDecompose
{
    public class GameMsg_C2S_RefreshMysticalStore : GameMsgBase
    {
        public GameMsg_C2S_RefreshMysticalStore()
            : base(GameMsgType.MSG_C2S_RefreshMysticalStore)
        { 
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut!=null)
            {
                return true;
            }
            return false;
        }
    }
}
