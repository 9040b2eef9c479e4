/*
 * Server sync reply carrying a uint timestamp and a ushort count, read in that order; doDecode
 * always returns true.
 */
namespace LoveDance.Client.Network.DiamondLeague
{
    public class GameMsg_S2C_DiamondLeague_Sync : GameMsgBase
    {
        public uint NowTimeStamp;
        public ushort Count;

        public GameMsg_S2C_DiamondLeague_Sync() : base(GameMsgType.MSG_S2C_DiamondLeague_Sync)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            NowTimeStamp = DataIn.GetUInt();
            Count = DataIn.GetUShort();
            return true;
        }
    }
}
