/*
 * Client request for dance group shop information; it has no payload, so doEncode writes nothing
 * and returns true.
 */
namespace LoveDance.Client.Network.DanceGroup
{
    public class GameMsg_C2S_DanceGroupShopGetInfo : GameMsgBase
    {
        public GameMsg_C2S_DanceGroupShopGetInfo()
            : base(GameMsgType.MSG_C2S_DanceGroupShopGetInfo)
        {

        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }
}
