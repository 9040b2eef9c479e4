namespace LoveDance.Client.Network.HitDuck
{
    /// <summary>
    /// Asks for the duck-hitting stage.
    /// </summary>
    public class GameMsg_C2S_HitDuck_StageInfo : GameMsgBase
    {
        public GameMsg_C2S_HitDuck_StageInfo()
            : base(GameMsgType.MSG_C2S_HitDuck_StageInfo)
        {
        }
    }
}
