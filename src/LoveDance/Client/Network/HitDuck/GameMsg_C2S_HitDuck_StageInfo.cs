namespace LoveDance.Client.Network.HitDuck
{
    public class GameMsg_C2S_HitDuck_StageInfo : GameMsgBase
    {
        public GameMsg_C2S_HitDuck_StageInfo()
            : base(GameMsgType.MSG_C2S_HitDuck_StageInfo)
        {
        }
    }
}
