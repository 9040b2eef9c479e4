namespace LoveDance.Client.Network.DanceGroup
{
    public class GameMsg_C2S_RequestMyDanceGroup : GameMsgBase
    {
        public GameMsg_C2S_RequestMyDanceGroup()
            : base(GameMsgType.MSG_C2S_RequestMyDanceGroup)
        {
        }
    }
}
