namespace LoveDance.Client.Network.Wedding
{
    public class GameMsg_C2S_GetPersonInfo : GameMsgBase
    {
        public GameMsg_C2S_GetPersonInfo()
            : base(GameMsgType.MSG_C2S_GetPersonInfo)
        {
        }
    }
}
