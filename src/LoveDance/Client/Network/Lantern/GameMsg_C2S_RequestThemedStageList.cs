namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_C2S_RequestThemedStageList : GameMsgBase
    {
        public GameMsg_C2S_RequestThemedStageList()
            : base(GameMsgType.MSG_C2S_RequestThemedStageList)
        {
        }
    }
}
