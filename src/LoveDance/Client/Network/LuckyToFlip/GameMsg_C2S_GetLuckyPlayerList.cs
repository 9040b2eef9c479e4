namespace LoveDance.Client.Network.LuckyToFlip
{
    public class GameMsg_C2S_GetLuckyPlayerList : GameMsgBase
    {
        public GameMsg_C2S_GetLuckyPlayerList()
            : base(GameMsgType.MSG_C2S_GetLuckyPlayerList)
        {
        }
    }
}
