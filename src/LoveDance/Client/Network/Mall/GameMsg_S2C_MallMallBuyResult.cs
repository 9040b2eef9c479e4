namespace LoveDance.Client.Network.Mall
{
    public class GameMsg_S2C_MallMallBuyResult : GameMsgBase
    {
        public GameMsg_S2C_MallMallBuyResult()
            : base(GameMsgType.MSG_S2C_MALL_BUYRESULT)
        {
        }
    }
}
