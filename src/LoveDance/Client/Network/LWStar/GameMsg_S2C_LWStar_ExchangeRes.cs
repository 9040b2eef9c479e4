namespace LoveDance.Client.Network.LWStar
{
    public class GameMsg_S2C_LWStar_ExchangeRes : GameMsgBase
    {
        public GameMsg_S2C_LWStar_ExchangeRes()
            : base(GameMsgType.MSG_S2C_LWStar_ExchangeRes)
        {
        }
    }
}
