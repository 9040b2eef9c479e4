/*
 * Client request with no body: doEncode writes nothing and always returns true.
 */
namespace LoveDance.Client.Network.ClothDecompose
{
    public class GameMsg_C2S_GetClothDecomposeInfo : GameMsgBase
    {
        public GameMsg_C2S_GetClothDecomposeInfo() : base(GameMsgType.MSG_C2S_GetClothDecomposeInfo)
        { 
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        { 
            return true;
        }
    }
}
