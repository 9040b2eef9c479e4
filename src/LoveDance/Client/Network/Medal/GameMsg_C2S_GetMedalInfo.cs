namespace LoveDance.Client.Network.Medal
{
    public class GameMsg_C2S_GetMedalInfo : GameMsgBase
    {
        public GameMsg_C2S_GetMedalInfo()
            : base(GameMsgType.MSG_C2S_GetMedalInfo)
        {
        }
    }
}
