/*
 * Client request to decompose clothes: the uint array is sent through PutArray, and doEncode
 * returns false only when it is given a null buffer.
 */
namespace LoveDance.Client.Network.ClothDecompose
{
    public class GameMsg_C2S_ClothDecompose : GameMsgBase
    { 
        public uint[] m_listItemType; 
        public GameMsg_C2S_ClothDecompose()
            : base(GameMsgType.MSG_C2S_ClothDecompose)
        {

        }
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut!=null)
            {
                DataOut.PutArray(m_listItemType); 
                return true;
            }
            return false;
        }
         
    }
}
