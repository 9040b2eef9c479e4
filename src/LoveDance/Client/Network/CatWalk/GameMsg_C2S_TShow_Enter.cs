//新的前缀
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.CatWalk
{
    /// <summary>
    /// 请求进入工作室
    /// </summary>
    public class GameMsg_C2S_TShow_Enter : GameMsgBase
    {
        public GameMsg_C2S_TShow_Enter() : base((int)GameMsgType.MSG_C2S_TShow_Enter)
        {
        }
        
        /// <summary>
        /// Writes no payload and always returns true, so the message type alone asks to enter.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
           
            return true;
        }
    }
}
