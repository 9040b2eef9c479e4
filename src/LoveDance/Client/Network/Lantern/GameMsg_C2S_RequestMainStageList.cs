namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_C2S_RequestMainStageList : GameMsgBase
    {
        public GameMsg_C2S_RequestMainStageList()
            : base(GameMsgType.MSG_C2S_RequestMainStageList)
        {
        }
    }
}
