namespace LoveDance.Client.Network.Mall
{
    public class GameMsg_S2C_AllMallGoodsInfo : GameMsgBase
    {
        public GameMsg_S2C_AllMallGoodsInfo()
            : base(GameMsgType.MSG_S2C_AllMallGoodsInfo)
        {
        }
    }
}
