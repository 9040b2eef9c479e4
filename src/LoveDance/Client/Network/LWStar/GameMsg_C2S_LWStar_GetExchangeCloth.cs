namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// Asks for the medal exchange's clothes (LWStarMsgSender.SendGetExchangeClothReq).
    /// </summary>
    public class GameMsg_C2S_LWStar_GetExchangeCloth : GameMsgBase
    {
        public GameMsg_C2S_LWStar_GetExchangeCloth()
            : base(GameMsgType.MSG_C2S_LWStar_GetExchangeCloth)
        {
        }
    }
}
