namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// Asks for the hall of fame (LWStarMsgSender.SendGetFameOfHallInfoReq).
    /// </summary>
    public class GameMsg_C2S_LWStar_GetFameOfHallInfo : GameMsgBase
    {
        public GameMsg_C2S_LWStar_GetFameOfHallInfo()
            : base(GameMsgType.MSG_C2S_LWStar_GetFameOfHallInfo)
        {
        }
    }
}
