namespace LoveDance.Client.Network.Mall
{
    /// <summary>
    /// Asks for the goods of one type.
    /// </summary>
    public class GameMsg_C2S_MallGoodsInfo : GameMsgBase
    {
        public int nGoodType;

        public GameMsg_C2S_MallGoodsInfo()
            : base(GameMsgType.MSG_C2S_MallGoodsInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutInt(nGoodType);
            return true;
        }
    }
}
