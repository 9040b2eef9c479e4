/*
 * Declares the client-to-server Diamond League sync message, which has no fields of its own.
 */
namespace LoveDance.Client.Network.DiamondLeague
{
    public class GameMsg_C2S_DiamondLeague_Sync : GameMsgBase
    {
        public GameMsg_C2S_DiamondLeague_Sync() : base(GameMsgType.MSG_C2S_DiamondLeague_Sync)
        {
        }
    }
}
