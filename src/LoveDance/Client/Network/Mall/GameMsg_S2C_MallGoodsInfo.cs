namespace LoveDance.Client.Network.Mall
{
    public class GameMsg_S2C_MallGoodsInfo : GameMsgBase
    {
        public GameMsg_S2C_MallGoodsInfo()
            : base(GameMsgType.MSG_S2C_MALL_GETGOODSRESULT)
        {
        }
    }
}
