namespace LoveDance.Client.Network.Mall
{
    /// <summary>
    /// The goods of the asked type are loaded.
    /// </summary>
    public class GameMsg_S2C_MallGoodsInfo : GameMsgBase
    {
        public int nGoodType;

        public GameMsg_S2C_MallGoodsInfo()
            : base(GameMsgType.MSG_S2C_MALL_GETGOODSRESULT)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            nGoodType = DataIn.GetInt();
            return true;
        }
    }
}
