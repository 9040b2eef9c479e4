namespace LoveDance.Client.Network.DanceGroup
{
    public class GameMsg_S2C_ExitDanceGroupResult : GameMsgBase
    {
        public GameMsg_S2C_ExitDanceGroupResult()
            : base(GameMsgType.MSG_S2C_ExitDanceGroupResult)
        {
        }
    }
}
