namespace LoveDance.Client.Network.LWStar
{
    public class GameMsg_S2C_LWStar_GetExchangeClothRes : GameMsgBase
    {
        public GameMsg_S2C_LWStar_GetExchangeClothRes()
            : base(GameMsgType.MSG_S2C_LWStar_GetExchangeClothRes)
        {
        }
    }
}
