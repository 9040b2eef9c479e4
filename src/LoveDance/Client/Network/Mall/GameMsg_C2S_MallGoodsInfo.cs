namespace LoveDance.Client.Network.Mall
{
    public class GameMsg_C2S_MallGoodsInfo : GameMsgBase
    {
        public GameMsg_C2S_MallGoodsInfo()
            : base(GameMsgType.MSG_C2S_MallGoodsInfo)
        {
        }
    }
}
