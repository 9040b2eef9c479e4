namespace LoveDance.Client.Network.LuckyToFlip
{
    /// <summary>
    /// Asks for the lucky players; the reply is MSG_S2C_LuckyPlayerInfo.
    /// </summary>
    public class GameMsg_C2S_GetLuckyPlayerList : GameMsgBase
    {
        public GameMsg_C2S_GetLuckyPlayerList()
            : base(GameMsgType.MSG_C2S_GetLuckyPlayerList)
        {
        }
    }
}
