namespace LoveDance.Client.Network.Activity
{
    public class GameMsg_C2S_GetActivenessData : GameMsgBase
    {
        public GameMsg_C2S_GetActivenessData()
            : base(GameMsgType.MSG_C2S_GetActivenessData)
        {
        }
    }
}
